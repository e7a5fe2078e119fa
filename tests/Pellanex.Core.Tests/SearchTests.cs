/*
 * Tests the search model. A SearchControlBase subclass registers query lines, each keyed by a name
 * and bound to a field expression. UpdateFilter sets a line's operator and value, and GetFilters
 * turns the lines that hold a value into Filter objects whose PropertyName is that field
 * expression. Further tests cover the per-type rules for zero, false, null and All values, Clear,
 * a conditional line that picks its operator from the search value, the boolean and combo item
 * lists, and the change notifications of ComboQueryList.
 */
using System;
using System.Linq;
using Pellanex.Core.Query;
using Xunit;

namespace Pellanex.Core.Tests
{
    public class SearchTests
    {
        private class Row
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Registers five lines keyed name, orders, active, site and since, the keys that
        /// UpdateFilter and FindQueryLine take. The third QueryBuilderInfo argument becomes the
        /// filter's PropertyName. Orders and active set CheckForNull, which the zero and false
        /// tests depend on.
        /// </summary>
        private class CustomerSearch : SearchControlBase
        {
            protected override void AddQueryLines()
            {
                QueryModel.AddQueryLine(new TextQueryLineBuilder(new QueryBuilderInfo("name", "Name", "c.Name")));
                QueryModel.AddQueryLine(new NumericQueryLineBuilder(new QueryBuilderInfo("orders", "Orders", "c.Orders")) { CheckForNull = true });
                QueryModel.AddQueryLine(new BooleanQueryLineBuilder(new QueryBuilderInfo("active", "Active", "c.Active"), true) { CheckForNull = true });
                QueryModel.AddQueryLine(new ComboQueryLineBuilder(new QueryBuilderInfo("site", "Site", "c.SiteId"), "Id", "Name"));
                QueryModel.AddQueryLine(new DateQueryLineBuilder(new QueryBuilderInfo("since", "Since", "c.Created")));
            }
        }

        [Fact]
        public void SearchLines_BecomeFiltersForTheSetLinesOnly()
        {
            var search = new CustomerSearch();
            var since = new DateTime(2024, 5, 1);

            // A known key returns true. Only the two lines given a value produce filters, and they
            // come back in registration order (name before since), each with its field expression
            // and the value as passed.
            Assert.True(search.UpdateFilter("name", SqlOperators.Contains, "Bob"));
            Assert.True(search.UpdateFilter("since", SqlOperators.Greater, since));
            var filters = search.GetFilters();

            Assert.Equal(2, filters.Count);
            Assert.Equal(("c.Name", SqlOperators.Contains, (object)"Bob"), (filters[0].PropertyName, filters[0].Operation, filters[0].Value));
            Assert.Equal(("c.Created", SqlOperators.Greater, (object)since), (filters[1].PropertyName, filters[1].Operation, filters[1].Value));
        }

        [Fact]
        public void UpdateFilter_UnknownKey_ReturnsFalse()
        {
            // A key that no line was registered under is reported by returning false rather than
            // by throwing.
            Assert.False(new CustomerSearch().UpdateFilter("nope", SqlOperators.Equals, 1));
        }

        [Fact]
        public void Clear_RestoresDefaultOperatorAndValue()
        {
            var search = new CustomerSearch();
            search.UpdateFilter("name", SqlOperators.Ends, "x");

            // Clear resets each line to its default, which for a text line is Contains with no
            // value, so no filters remain.
            search.Clear();

            var line = search.QueryModel.FindQueryLine("name");
            Assert.Equal(SqlOperators.Contains, line.SelectedOperator);
            Assert.Null(line.SearchValue);
            Assert.Empty(search.GetFilters());
        }

        [Fact]
        public void CheckForNull_NumberZero_AddsValueAndNullFilter()
        {
            var search = new CustomerSearch();
            // With CheckForNull set, the value 0 yields a second filter on the same field with a
            // null value.
            search.UpdateFilter("orders", SqlOperators.Equals, 0);

            var filters = search.GetFilters();

            Assert.Equal(new object[] { 0, null }, filters.Select(f => f.Value).ToArray());
            Assert.All(filters, f => Assert.Equal("c.Orders", f.PropertyName));
        }

        [Fact]
        public void CheckForNull_BooleanFalse_AddsValueAndNullFilter()
        {
            var search = new CustomerSearch();
            // A boolean line with CheckForNull set to false behaves the same way, giving one
            // filter for false and one for null.
            search.UpdateFilter("active", SqlOperators.Equals, false);

            Assert.Equal(new object[] { false, null }, search.GetFilters().Select(f => f.Value).ToArray());
        }

        [Fact]
        public void CheckForNull_BooleanAll_AddsNothing()
        {
            var search = new CustomerSearch();
            // Null is the boolean line's All entry, so the line adds no filter even though
            // CheckForNull is set.
            search.UpdateFilter("active", SqlOperators.Equals, null);

            Assert.Empty(search.GetFilters());
        }

        [Theory]
        [InlineData("All")]
        [InlineData(0)]
        public void ListLine_AllOrZero_MeansNoFilter(object value)
        {
            var search = new CustomerSearch();
            // On a combo line, both the text All and the number 0 mean no restriction.
            search.UpdateFilter("site", SqlOperators.Equals, value);

            Assert.Empty(search.GetFilters());
        }

        [Fact]
        public void ListLine_OtherValue_GivesFilter()
        {
            var search = new CustomerSearch();
            // Lower-case all is not treated as All, so the comparison is case-sensitive and the
            // value passes through as a filter.
            search.UpdateFilter("site", SqlOperators.Equals, "all");

            Assert.Equal("all", Assert.Single(search.GetFilters()).Value);
        }

        [Theory]
        [InlineData(true, SqlOperators.Equals)]
        [InlineData(false, SqlOperators.NotEqual)]
        public void ConditionalLine_PicksOperatorBySearchValue(bool searchValue, SqlOperators expected)
        {
            var model = new QueryViewModel();
            // The conditional line is given Equals and NotEqual, and its search value decides
            // which one the filter gets. Equals is passed to UpdateQueryLine in both cases, and
            // the filter's value stays null.
            model.AddQueryLine(new ConditionalQueryLineBuilder(new QueryBuilderInfo("paid", "Paid", "Balance"), true, null, SqlOperators.Equals, SqlOperators.NotEqual));
            model.UpdateQueryLine("paid", SqlOperators.Equals, searchValue);

            var filter = Assert.Single(QueryFactory.CreateFilters(model.QueryLines));

            Assert.Equal(expected, filter.Operation);
            Assert.Null(filter.Value);
        }

        [Fact]
        public void BooleanLine_OffersAllThenYesNo_AndEqualsByDefault()
        {
            // GetResult builds the line. Its items start with the null All entry, followed by true
            // and false.
            var line = new BooleanQueryLineBuilder(new QueryBuilderInfo("a", "A", "A"), true).GetResult();

            var items = line.Items.Cast<ComboQueryItem>().ToList();
            Assert.Equal(new object[] { null, true, false }, items.Select(i => i.Select).ToArray());
            Assert.Equal(SqlOperators.Equals, line.SelectedOperator);
        }

        [Fact]
        public void CreateComboItems_ReadsMemberAndDisplayPaths()
        {
            var rows = new[] { new Row { Id = 1, Name = "North" }, new Row { Id = 2 } };

            // Select comes from the Id member and Display from Name. The second row has no Name,
            // and its Display is an empty string rather than null.
            var items = QueryFactory.CreateComboItems(rows, "Id", "Name");

            Assert.Equal(new object[] { 1, 2 }, items.Select(i => i.Select).ToArray());
            Assert.Equal(new[] { "North", string.Empty }, items.Select(i => i.Display).ToArray());
        }

        [Fact]
        public void ComboQueryList_RaisesAddRemoveAndReset()
        {
            var list = new ComboQueryList();
            var seen = new System.Collections.Generic.List<System.Collections.Specialized.NotifyCollectionChangedAction>();
            var changed = new System.Collections.Generic.List<object>();
            // The handler records each action and the first new or old item. A Reset sets neither
            // list, so null is recorded.
            list.CollectionChanged += (s, e) =>
            {
                seen.Add(e.Action);
                changed.Add((e.NewItems ?? e.OldItems)?[0]);
            };
            var item = new ComboQueryItem(1, "One");

            // Add reports the item as new and Remove reports it as old. Clear on the now empty
            // list still raises Reset.
            list.Add(item);
            list.Remove(item);
            list.Clear();

            Assert.Equal(new[]
            {
                System.Collections.Specialized.NotifyCollectionChangedAction.Add,
                System.Collections.Specialized.NotifyCollectionChangedAction.Remove,
                System.Collections.Specialized.NotifyCollectionChangedAction.Reset
            }, seen);
            Assert.Equal(new object[] { item, item, null }, changed);
        }
    }
}
