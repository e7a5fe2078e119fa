/*
 * Turns a field description into a configured QueryLine, with one builder per kind of input:
 * yes/no, conditional yes/no, list, numeric list, number, text, date and today's date. Each
 * constructor copies a QueryBuilderInfo's Key, DbFieldName and Display into Key, FieldName and
 * Title and fixes a default value; TodaysDateQueryLineBuilder takes the three strings directly
 * instead. GetResult copies the builder's state into a new line, starts SearchValue equal to
 * DefaultValue, and calls CreateOperators on the filled line before returning it. Each call makes
 * a new line, so reassigning a builder property affects only later GetResult calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Pellanex.Core.Query
{
    /// <summary>
    /// Builds a yes/no line whose choices are generated in GetResult rather than taken from Items.
    /// GetResult reads Key, FieldName, Title, Visible, DefaultValue, CheckForNull and AllRequired;
    /// SqlOp, Items, DisplayPath, MemberPath and TemplateType are not read.
    /// </summary>
    public class BooleanQueryLineBuilder : IQueryLineBuilder
    {
        public string Key { get; set; }
        public string FieldName { get; set; }
        public string Title { get; set; }
        public object DefaultValue { get; set; }
        public bool Visible { get; set; }
        public SqlOperators SqlOp { get; set; }
        public bool CheckForNull { get; set; }
        public IList Items { get; set; }
        public string DisplayPath { get; set; }
        public string MemberPath { get; set; }
        public QueryLineType TemplateType { get; set; }
        /// <summary>
        /// When true, an "All" choice carrying null is added, so a null search value is one of the
        /// offered choices.
        /// </summary>
        public bool AllRequired { get; set; }

        public QueryLine GetResult()
        {
            var items = new List<ComboQueryItem>();
            // Choice order is All (only when AllRequired), then Yes carrying true, then No
            // carrying false; with AllRequired false the list holds just Yes and No.
            if (AllRequired) items.Add(new ComboQueryItem(null, "All"));
            items.Add(new ComboQueryItem(true, "Yes"));
            items.Add(new ComboQueryItem(false, "No"));
            // The paths are the fixed strings "Display" and "Select", not the builder's own
            // DisplayPath and MemberPath, and the operator is DEFAULT whatever SqlOp holds.
            var l = new QueryLine
            {
                Key = Key,
                FieldName = FieldName,
                Title = Title,
                IsVisible = Visible,
                DefaultValue = DefaultValue,
                SearchValue = DefaultValue,
                DefaultOperator = SqlOperators.DEFAULT,
                CheckForNull = CheckForNull,
                Items = items,
                DisplayPath = "Display",
                MemberPath = "Select",
                TemplateType = QueryLineType.Boolean
            };
            l.CreateOperators();
            return l;
        }

        /// <summary>
        /// DefaultValue, and so SearchValue, start null, which matches the All entry's value when
        /// allrequired is true.
        /// </summary>
        public BooleanQueryLineBuilder(QueryBuilderInfo info, bool allrequired)
        {
            this.Key = info.Key;
            this.FieldName = info.DbFieldName;
            this.Title = info.Display;
            this.Visible = true;
            this.AllRequired = allrequired;
            this.DefaultValue = null;
        }

        /// <summary>
        /// Same as the other constructor but takes a default of true, false or null; e.g. value
        /// false makes DefaultValue and SearchValue false, matching the No entry.
        /// </summary>
        public BooleanQueryLineBuilder(QueryBuilderInfo info, bool allrequired, bool? value)
        {
            this.Key = info.Key;
            this.FieldName = info.DbFieldName;
            this.Title = info.Display;
            this.Visible = true;
            this.AllRequired = allrequired;
            this.DefaultValue = value;
        }
    }

    /// <summary>
    /// Builds a list line over caller-supplied Items and paths; GetResult always makes the line
    /// visible, with no null check and the DEFAULT operator, whatever Visible, CheckForNull and
    /// SqlOp hold.
    /// </summary>
    public class ComboQueryLineBuilder : IQueryLineBuilder
    {
        public string Key { get; set; }
        public string FieldName { get; set; }
        public string Title { get; set; }
        public object DefaultValue { get; set; }
        public bool Visible { get; set; }
        public SqlOperators SqlOp { get; set; }
        public bool CheckForNull { get; set; }
        public IList Items { get; set; }
        public string DisplayPath { get; set; }
        public string MemberPath { get; set; }
        public QueryLineType TemplateType { get; set; }

        public QueryLine GetResult()
        {
            var l = new QueryLine
            {
                Key = this.Key,
                FieldName = FieldName,
                Title = Title,
                IsVisible = true,
                DefaultValue = DefaultValue,
                SearchValue = DefaultValue,
                DefaultOperator = SqlOperators.DEFAULT,
                CheckForNull = false,
                Items = this.Items,
                TemplateType = QueryLineType.List,
                DisplayPath = this.DisplayPath,
                MemberPath = this.MemberPath
            };
            l.CreateOperators();
            return l;
        }

        /// <summary>
        /// Items is not set here, so it must be assigned before GetResult or the line carries a
        /// null list. DefaultValue starts as a boxed int 0, not null, and becomes the line's search
        /// value too.
        /// </summary>
        public ComboQueryLineBuilder(QueryBuilderInfo info, string memberpath, string displaypath)
        {
            this.Key = info.Key;
            this.FieldName = info.DbFieldName;
            this.Title = info.Display;
            this.MemberPath = memberpath;
            this.DisplayPath = displaypath;
            this.DefaultValue = 0;
        }
    }

    /// <summary>
    /// Builds a yes/no line like BooleanQueryLineBuilder, but always visible with no null check,
    /// and as a ConditionalQueryLine.
    /// </summary>
    public class ConditionalQueryLineBuilder : IQueryLineBuilder
    {
        public string Key { get; set; }
        public string FieldName { get; set; }
        public string Title { get; set; }
        public object DefaultValue { get; set; }
        public bool Visible { get; set; }
        public SqlOperators SqlOp { get; set; }
        public bool CheckForNull { get; set; }
        public IList Items { get; set; }
        public string DisplayPath { get; set; }
        public string MemberPath { get; set; }
        public QueryLineType TemplateType { get; set; }
        public bool AllRequired { get; set; }
        public bool? ConditionalValue { get; set; }
        public SqlOperators TrueOperator { get; set; }
        public SqlOperators FalseOperator { get; set; }

        public QueryLine GetResult()
        {
            var items = new List<ComboQueryItem>();
            if (AllRequired) items.Add(new ComboQueryItem(null, "All"));
            items.Add(new ComboQueryItem(true, "Yes"));
            items.Add(new ComboQueryItem(false, "No"));
            // ConditionalValue, TrueOperator and FalseOperator reach the line through its
            // constructor, before the initializer sets the shared properties.
            var l = new ConditionalQueryLine(this.ConditionalValue, this.TrueOperator, this.FalseOperator)
            {
                Key = Key,
                FieldName = FieldName,
                Title = Title,
                IsVisible = true,
                DefaultValue = DefaultValue,
                SearchValue = DefaultValue,
                DefaultOperator = SqlOperators.DEFAULT,
                CheckForNull = false,
                Items = items,
                DisplayPath = "Display",
                MemberPath = "Select",
                TemplateType = QueryLineType.Boolean
            };
            l.CreateOperators();
            return l;
        }

        /// <summary>
        /// DefaultValue starts null; e.g. allrequired true with conditionalvalue true gives
        /// All/Yes/No choices, a null search value, and passes true plus both operators to the
        /// line.
        /// </summary>
        public ConditionalQueryLineBuilder(QueryBuilderInfo info, bool allrequired, bool? conditionalvalue, SqlOperators trueoperator, SqlOperators falseoperator)
        {
            this.Key = info.Key;
            this.FieldName = info.DbFieldName;
            this.Title = info.Display;
            this.AllRequired = allrequired;
            this.DefaultValue = null;
            this.ConditionalValue = conditionalvalue;
            this.TrueOperator = trueoperator;
            this.FalseOperator = falseoperator;
        }
    }

    /// <summary>
    /// Builds a date line with no item list. GetResult takes the operator from SqlOp, so setting
    /// SqlOp before GetResult changes the line's DefaultOperator; both constructors start it at
    /// DEFAULT.
    /// </summary>
    public class DateQueryLineBuilder : IQueryLineBuilder
    {
        public string Key { get; set; }
        public string FieldName { get; set; }
        public string Title { get; set; }
        public object DefaultValue { get; set; }
        public bool Visible { get; set; }
        public SqlOperators SqlOp { get; set; }
        public bool CheckForNull { get; set; }
        public IList Items { get; set; }
        public string DisplayPath { get; set; }
        public string MemberPath { get; set; }
        public QueryLineType TemplateType { get; set; }

        public QueryLine GetResult()
        {
            var l = new QueryLine
            {
                Key = Key,
                FieldName = FieldName,
                Title = Title,
                IsVisible = true,
                DefaultValue = DefaultValue,
                SearchValue = DefaultValue,
                DefaultOperator = SqlOp,
                CheckForNull = false,
                TemplateType = QueryLineType.DateTime
            };
            l.CreateOperators();
            return l;
        }

        public DateQueryLineBuilder(QueryBuilderInfo info)
        {
            this.Key = info.Key;
            this.FieldName = info.DbFieldName;
            this.Title = info.Display;
            this.SqlOp = SqlOperators.DEFAULT;
            this.DefaultValue = null;
        }

        public DateQueryLineBuilder(QueryBuilderInfo info, DateTime defaultdate)
        {
            this.Key = info.Key;
            this.FieldName = info.DbFieldName;
            this.Title = info.Display;
            this.SqlOp = SqlOperators.DEFAULT;
            // The DateTime is boxed into DefaultValue, so the line's default and search value both
            // start as that date.
            this.DefaultValue = defaultdate;
        }
    }

    /// <summary>
    /// Builds a Number line that also carries an item list with member and display paths, always
    /// visible with the DEFAULT operator.
    /// </summary>
    public class NumericComboQueryLineBuilder : IQueryLineBuilder
    {
        public string Key { get; set; }
        public string FieldName { get; set; }
        public string Title { get; set; }
        public object DefaultValue { get; set; }
        public bool Visible { get; set; }
        public SqlOperators SqlOp { get; set; }
        public bool CheckForNull { get; set; }
        public IList Items { get; set; }
        public string DisplayPath { get; set; }
        public string MemberPath { get; set; }
        public QueryLineType TemplateType { get; set; }

        public QueryLine GetResult()
        {
            var l = new QueryLine
            {
                Key = Key,
                FieldName = FieldName,
                Title = Title,
                IsVisible = true,
                DefaultValue = DefaultValue,
                SearchValue = DefaultValue,
                DefaultOperator = SqlOperators.DEFAULT,
                CheckForNull = false,
                Items = this.Items,
                TemplateType = QueryLineType.Number,
                DisplayPath = this.DisplayPath,
                MemberPath = this.MemberPath
            };
            l.CreateOperators();
            return l;
        }

        /// <summary>
        /// Neither Items nor DefaultValue is set here; both stay null until the caller assigns
        /// them, so the line otherwise starts with a null search value.
        /// </summary>
        public NumericComboQueryLineBuilder(QueryBuilderInfo info, string memberpath, string displaypath)
        {
            this.Key = info.Key;
            this.FieldName = info.DbFieldName;
            this.Title = info.Display;
            this.MemberPath = memberpath;
            this.DisplayPath = displaypath;
        }
    }

    /// <summary>
    /// The only builder here whose GetResult reads Visible, SqlOp and CheckForNull together, so all
    /// three can be changed after construction.
    /// </summary>
    public class NumericQueryLineBuilder : IQueryLineBuilder
    {
        public string Key { get; set; }
        public string FieldName { get; set; }
        public string Title { get; set; }
        public object DefaultValue { get; set; }
        public bool Visible { get; set; }
        public SqlOperators SqlOp { get; set; }
        public bool CheckForNull { get; set; }
        public IList Items { get; set; }
        public string DisplayPath { get; set; }
        public string MemberPath { get; set; }
        public QueryLineType TemplateType { get; set; }

        public QueryLine GetResult()
        {
            var l = new QueryLine
            {
                Key = Key,
                FieldName = FieldName,
                Title = Title,
                IsVisible = Visible,
                DefaultValue = DefaultValue,
                SearchValue = DefaultValue,
                DefaultOperator = SqlOp,
                CheckForNull = CheckForNull,
                TemplateType = QueryLineType.Number
            };
            l.CreateOperators();
            return l;
        }

        /// <summary>
        /// Starts visible, with the DEFAULT operator and a null default; CheckForNull stays false
        /// until set.
        /// </summary>
        public NumericQueryLineBuilder(QueryBuilderInfo info)
        {
            this.Key = info.Key;
            this.FieldName = info.DbFieldName;
            this.Title = info.Display;
            this.DefaultValue = null;
            this.Visible = true;
            this.SqlOp = SqlOperators.DEFAULT;
        }
    }

    /// <summary>
    /// Carries the three strings that every builder except TodaysDateQueryLineBuilder reads at
    /// construction: Key becomes Key, Display becomes Title and DbFieldName becomes FieldName.
    /// </summary>
    public class QueryBuilderInfo
    {
        public QueryBuilderInfo(string key, string display, string dbFieldName)
        {
            Key = key;
            Display = display;
            DbFieldName = dbFieldName;
        }

        public string Key { get; set; }
        public string Display { get; set; }
        public string DbFieldName { get; set; }
    }

    /// <summary>
    /// Builds a free-text line; the constructor sets no default, so DefaultValue and SearchValue
    /// start null, and GetResult always makes it visible with the DEFAULT operator and no null
    /// check.
    /// </summary>
    public class TextQueryLineBuilder : IQueryLineBuilder
    {
        public string Key { get; set; }
        public string FieldName { get; set; }
        public string Title { get; set; }
        public object DefaultValue { get; set; }
        public bool Visible { get; set; }
        public SqlOperators SqlOp { get; set; }
        public bool CheckForNull { get; set; }
        public IList Items { get; set; }
        public string DisplayPath { get; set; }
        public string MemberPath { get; set; }
        public QueryLineType TemplateType { get; set; }

        public QueryLine GetResult()
        {
            var l = new QueryLine
            {
                Key = Key,
                FieldName = FieldName,
                Title = Title,
                IsVisible = true,
                DefaultValue = DefaultValue,
                SearchValue = DefaultValue,
                DefaultOperator = SqlOperators.DEFAULT,
                CheckForNull = false,
                TemplateType = QueryLineType.Text
            };
            l.CreateOperators();
            return l;
        }

        public TextQueryLineBuilder(QueryBuilderInfo info)
        {
            Key = info.Key;
            FieldName = info.DbFieldName;
            Title = info.Display;
        }
    }

    /// <summary>
    /// Builds a date line defaulting to the current date, taking key, field name and title as
    /// separate strings instead of a QueryBuilderInfo.
    /// </summary>
    public class TodaysDateQueryLineBuilder : IQueryLineBuilder
    {
        public string Key { get; set; }
        public string FieldName { get; set; }
        public string Title { get; set; }
        public object DefaultValue { get; set; }
        public bool Visible { get; set; }
        public SqlOperators SqlOp { get; set; }
        public bool CheckForNull { get; set; }
        public IList Items { get; set; }
        public string DisplayPath { get; set; }
        public string MemberPath { get; set; }
        public QueryLineType TemplateType { get; set; }

        public QueryLine GetResult()
        {
            // IsVisible comes from Visible, which the constructor leaves false, so the line is
            // hidden unless the caller sets Visible to true first.
            var l = new QueryLine
            {
                Key = Key,
                FieldName = FieldName,
                Title = Title,
                IsVisible = Visible,
                DefaultValue = DefaultValue,
                SearchValue = DefaultValue,
                DefaultOperator = SqlOperators.DEFAULT,
                CheckForNull = false,
                TemplateType = QueryLineType.DateTime
            };
            l.CreateOperators();
            return l;
        }

        public TodaysDateQueryLineBuilder(string key, string fieldname, string title)
        {
            Key = key;
            FieldName = fieldname;
            Title = title;
            // DateTime.Today is read once here, not in GetResult, so a builder created on one day
            // and used after midnight still yields the earlier date.
            DefaultValue = DateTime.Today;
        }
    }
}
