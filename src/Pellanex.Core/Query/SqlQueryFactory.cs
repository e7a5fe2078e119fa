/*
 * Builds SQL WHERE text from filters and appends it to a base query. Filters are grouped first by
 * FilterGroupId and then, inside each group, by property name, and each level is wrapped in
 * parentheses. Groups are joined with AND. Properties inside a positive group are joined with OR,
 * while in other groups they are joined with AND. Values of one property are joined with OR unless
 * the later filter is a range filter, and each clause comes from the operator template and the
 * formatted value.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace Pellanex.Core.Query
{
    public static class SqlQueryFactory
    {
        const string AND = " AND ";
        const string OR = " OR ";
        const string WHERE = " WHERE ";


        /// <summary>
        /// A case-insensitive substring test for WHERE anywhere in the base query decides whether
        /// the new conditions follow with AND or open a new WHERE clause.
        /// </summary>
        public static string AppendWhereClause(string baseQuery, IList<Filter> filters)
        {
            var whereClause = CreateWhereClause(filters);

            if (string.IsNullOrEmpty(whereClause))
            {
                return baseQuery;
            }

            StringBuilder sb = new StringBuilder(baseQuery);
            if (baseQuery.Contains("WHERE", StringComparison.OrdinalIgnoreCase))
            {
                sb.Append(AND);
            }
            else
            {
                sb.Append(WHERE);
            }

            sb.Append(whereClause);

            return sb.ToString();
        }

        /// <summary>
        /// Example: Name Contains a, Name Contains b and Age Greater 5, all in group 0, give ((Name
        /// LIKE '%a%' OR Name LIKE '%b%') AND (Age &gt; '5')).
        /// </summary>
        public static string CreateWhereClause(IList<Filter> filters)
        {
            if (filters.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            var filterGroups = filters.GroupBy(x => x.FilterGroupId);

            AddFilterGroups(builder, filterGroups);

            return builder.ToString();
        }

        private static void AddFilterGroups(StringBuilder builder, IEnumerable<IGrouping<int, Filter>> filterGroups)
        {
            var groupsAdded = 0;
            foreach (var filterGroup in filterGroups)
            {
                if (groupsAdded > 0)
                {
                    builder.Append(AND);
                }

                /* outside opening parenthesis */
                builder.Append("(");

                var fields = filterGroup.GroupBy(x => x.PropertyName);
                AddFields(builder, fields, filterGroup.Key);

                /* outside ending parenthesis */
                builder.Append(")");

                groupsAdded++;
            }
        }

        private static void AddFields(StringBuilder builder, IEnumerable<IGrouping<string, Filter>> fields, int groupId)
        {
            var fieldsAdded = 0;
            foreach (var field in fields)
            {
                if (fieldsAdded > 0)
                {
                    // Group ids of zero or below join their fields with AND; only positive ids use
                    // OR.
                    if (groupId > 0)
                    {
                        builder.Append(OR);
                    }
                    else
                    {
                        builder.Append(AND);
                    }
                }

                /* add outside opening parenthesis */
                builder.Append("(");

                AddFieldValues(builder, field);

                /* add outside closing parenthesis */
                builder.Append(")");

                fieldsAdded++;
            }
        }

        private static void AddFieldValues(StringBuilder builder, IGrouping<string, Filter> field)
        {
            var valuesAdded = 0;
            foreach (var filter in field)
            {
                if (valuesAdded > 0)
                {
                    // The flag is read only on the second and later filters, so a range pair such
                    // as >= then <= needs it set on the later filter.
                    if (filter.IsRangeFilter)
                    {
                        builder.Append(AND);
                    }
                    else
                    {
                        builder.Append(OR);
                    }
                }

                string clause = ConstructClause(filter);
                builder.Append(clause);

                valuesAdded++;
            }
        }

        /// <summary>
        /// The value is formatted before insertion, so dates follow a fixed pattern and single
        /// quotes are already doubled.
        /// </summary>
        private static string ConstructClause(Filter filter)
        {
            var format = SqlOperatorFormatFactory.GetDbQueryFormat(filter.Operation);
            var value = SqlValueFormatFactory.GetDbValueFormat(filter.Value);
            return string.Format(format, filter.PropertyName, value);
        }
    }
}
