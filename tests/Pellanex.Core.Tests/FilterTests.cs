/*
 * Checks two ways a list of Filter objects is turned into a query. SqlQueryFactory builds SQL
 * WHERE text from the list, and QueryFactory.CreateDbQuery builds a predicate that Apply runs
 * against four in-memory items. The SQL tests fix the exact text: how filters on the same field,
 * range filters and filter groups are joined with OR and AND, how literals are quoted and
 * formatted, and how an existing WHERE is extended. The predicate tests check the same joining
 * rules, plus text operators, nullable members and the case with no filters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pellanex.Core.Query;
using Xunit;

namespace Pellanex.Core.Tests
{
    public class FilterTests
    {
        private class Item
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public bool Active { get; set; }
            public DateTime? Due { get; set; }
            public Guid? Key { get; set; }
        }

        /// <summary>
        /// Fixed test data for the predicate tests. Item 2 is the only one with a Key and item 3
        /// the only one with no Due date, and the Guid and null tests rely on that.
        /// </summary>
        private static readonly List<Item> Items = new List<Item>
        {
            new Item { Id = 1, Name = "Anna", Active = true, Due = new DateTime(2024, 1, 10) },
            new Item { Id = 2, Name = "Bert", Active = false, Due = new DateTime(2024, 2, 10), Key = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e") },
            new Item { Id = 3, Name = "Carla", Active = true, Due = null },
            new Item { Id = 4, Name = "Dana", Active = true, Due = new DateTime(2024, 3, 10) }
        };

        private static int[] Apply(params Filter[] filters)
        {
            // The caller's array is read-only: the query must leave it as it is.
            var predicate = QueryFactory.CreateDbQuery<Item>(filters);
            // Runs the predicate over the items in list order and returns their Ids, so expected
            // arrays follow the order of Items, not the order of the filters.
            return Items.AsQueryable().Where(predicate).Select(i => i.Id).ToArray();
        }

        [Fact]
        public void Filters_BecomeWhereClause()
        {
            // Filters on different fields are each wrapped in parentheses and joined with AND
            // inside one outer pair. Starts becomes LIKE with a trailing %, and the DateTime is
            // written as yyyy-MM-ddTHH:mm:ss with no fraction.
            var sql = SqlQueryFactory.AppendWhereClause("SELECT * FROM T", new FilterList
            {
                new Filter("Name", SqlOperators.Starts, "An"),
                new Filter("Due", SqlOperators.LessEqual, new DateTime(2024, 2, 1, 13, 5, 0))
            });

            Assert.Equal("SELECT * FROM T WHERE ((Name LIKE 'An%') AND (Due <= '2024-02-01T13:05:00'))", sql);
        }

        [Fact]
        public void WhereClause_AppendsToExistingWhereWithAnd()
        {
            // When the query already has a WHERE, the clause is joined with AND rather than a
            // second WHERE. The second call shows that a lower-case where is found too and that
            // the query keeps its own casing. The number 2 is still written as a quoted literal.
            var sql = SqlQueryFactory.AppendWhereClause("SELECT * FROM T WHERE X = 1", new FilterList { new Filter("Id", SqlOperators.Equals, 2) });

            Assert.Equal("SELECT * FROM T WHERE X = 1 AND ((Id = '2'))", sql);
            Assert.Equal("select * from T where X = 1 AND ((Id = '2'))",
                SqlQueryFactory.AppendWhereClause("select * from T where X = 1", new FilterList { new Filter("Id", SqlOperators.Equals, 2) }));
        }

        [Fact]
        public void WhereClause_LiteralsDoNotFollowTheCulture()
        {
            // CurrentCulture applies to the whole thread, so it is saved here and restored in
            // finally; without that, later tests on the thread would run under Thai culture.
            var culture = CultureInfo.CurrentCulture;
            try
            {
                // Under de-DE, 1.5 would print as 1,5, and under th-TH the year would come from
                // the Buddhist calendar. The expected strings show that literals are written the
                // same way in every culture.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal("((Price = '1.5'))", SqlQueryFactory.CreateWhereClause(new FilterList { new Filter("Price", SqlOperators.Equals, 1.5m) }));
                CultureInfo.CurrentCulture = new CultureInfo("th-TH");
                Assert.Equal("((Due = '2024-02-01T00:00:00'))", SqlQueryFactory.CreateWhereClause(new FilterList { new Filter("Due", SqlOperators.Equals, new DateTime(2024, 2, 1)) }));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void WhereClause_NoFilters_LeavesQueryAlone()
        {
            Assert.Equal("SELECT 1", SqlQueryFactory.AppendWhereClause("SELECT 1", FilterList.Empty()));
        }

        [Fact]
        public void WhereClause_SameField_OrUnlessRange()
        {
            // The two Equals filters on Id share one parenthesized group joined by OR. The two Qty
            // filters would be ORed the same way, but IsRangeFilter on the second one turns that
            // group into AND, giving Qty from 5 to 9.
            var sql = SqlQueryFactory.CreateWhereClause(new FilterList
            {
                new Filter("Id", SqlOperators.Equals, 1),
                new Filter("Id", SqlOperators.Equals, 2),
                new Filter("Qty", SqlOperators.GreaterEqual, 5),
                new Filter("Qty", SqlOperators.LessEqual, 9) { IsRangeFilter = true }
            });

            Assert.Equal("((Id = '1' OR Id = '2') AND (Qty >= '5' AND Qty <= '9'))", sql);
        }

        [Fact]
        public void WhereClause_GroupedFields_AreOredAndGroupsAnded()
        {
            // Filters without a FilterGroupId go into one outer group. Name and Email, both in
            // group 1, are ORed inside a second outer group, and the groups are joined with AND. A
            // row must therefore match Status and at least one of the two text fields.
            var sql = SqlQueryFactory.CreateWhereClause(new FilterList
            {
                new Filter("Status", SqlOperators.Equals, 1),
                new Filter("Name", SqlOperators.Contains, "x") { FilterGroupId = 1 },
                new Filter("Email", SqlOperators.Contains, "x") { FilterGroupId = 1 }
            });

            Assert.Equal("((Status = '1')) AND ((Name LIKE '%x%') OR (Email LIKE '%x%'))", sql);
        }

        [Fact]
        public void WhereClause_DoublesQuotes()
        {
            // The apostrophe is doubled so the value stays a single SQL string literal, and
            // NotContains puts % on both sides under NOT LIKE.
            var sql = SqlQueryFactory.CreateWhereClause(new FilterList { new Filter("Name", SqlOperators.NotContains, "O'Brien") });

            Assert.Equal("((Name NOT LIKE '%O''Brien%'))", sql);
        }

        [Fact]
        public void Filters_BecomePredicateOnObjects()
        {
            // The three Id filters are ORed to Ids 1, 2 and 4. The Active filter is ANDed on top
            // and drops item 2, whose Active is false.
            Assert.Equal(new[] { 1, 4 }, Apply(
                new Filter("Id", SqlOperators.Equals, 1),
                new Filter("Id", SqlOperators.Equals, 4),
                new Filter("Id", SqlOperators.Equals, 2),
                new Filter("Active", SqlOperators.Equals, true)));
        }

        [Fact]
        public void Predicate_RangeOnOneField_IsAnded()
        {
            // No IsRangeFilter is set, yet only item 2 matches. Had the two Due filters been ORed,
            // item 1 (10 Jan) and item 4 (10 Mar) would each match one side. Item 3 has no Due and
            // matches neither.
            Assert.Equal(new[] { 2 }, Apply(
                new Filter("Due", SqlOperators.GreaterEqual, new DateTime(2024, 2, 1)),
                new Filter("Due", SqlOperators.LessEqual, new DateTime(2024, 2, 28))));
        }

        [Theory]
        [InlineData(SqlOperators.Contains, "ar", new[] { 3 })]
        [InlineData(SqlOperators.NotContains, "a", new[] { 2 })]
        [InlineData(SqlOperators.Ends, "a", new[] { 1, 3, 4 })]
        public void Predicate_TextOperators(SqlOperators op, string value, int[] expected)
        {
            // Contains "ar" matches only Carla, NotContains "a" leaves only Bert, and Ends "a"
            // matches Anna, Carla and Dana.
            Assert.Equal(expected, Apply(new Filter("Name", op, value)));
        }

        [Fact]
        public void Predicate_NullableGuid_MatchesItsValue()
        {
            // The filter value is a plain Guid while Key is a Guid?, so the predicate has to
            // compare across the nullable type. Items whose Key is null do not match.
            Assert.Equal(new[] { 2 }, Apply(new Filter("Key", SqlOperators.Equals, new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"))));
        }

        [Fact]
        public void Predicate_NullValue_MatchesNullMember()
        {
            // A null value with Equals becomes a null check and matches only item 3.
            Assert.Equal(new[] { 3 }, Apply(new Filter("Due", SqlOperators.Equals, null)));
        }

        [Fact]
        public void Predicate_NoFilters_MatchesAll()
        {
            // An empty FilterList gives a predicate that accepts every item, so all four are
            // counted.
            Assert.Equal(4, Items.AsQueryable().Where(QueryFactory.CreateDbQuery<Item>(new FilterList())).Count());
        }
    }
}
