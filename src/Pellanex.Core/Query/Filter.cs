/*
 * Describes one query condition as a property name, an operator and a value. It also carries a
 * group number and a range flag, which SqlQueryFactory uses to decide between AND and OR joins.
 */
using System;

namespace Pellanex.Core.Query
{
    [Serializable]
    public class Filter
    {
        public string PropertyName { get; set; }

        public SqlOperators Operation { get; set; }

        public object Value { get; set; }

        /// <summary>
        ///     used to help construct SQL queries from the filter list
        /// </summary>
        public int FilterGroupId { get; set; }

        public bool IsRangeFilter { get; set; }

        public Filter() { }

        public Filter(string propertyname, SqlOperators operation, object value)
        {
            PropertyName = propertyname;
            Operation = operation;
            Value = value;
        }

    }
}
