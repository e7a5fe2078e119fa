/*
 * Maps each operator to a string.Format template where {0} takes the column name and {1} takes the
 * value, which is always placed inside single quotes. The LIKE patterns put % where any text may
 * appear: Contains wraps the value, Starts follows it and Ends precedes it. Unknown operators give
 * an empty template, which formats to an empty clause.
 */
namespace Pellanex.Core.Query
{
    public static class SqlOperatorFormatFactory
    {
        public static string GetDbQueryFormat(SqlOperators op)
        {
            switch (op) {
                case SqlOperators.Equals:
                    return "{0} = '{1}'";

                case SqlOperators.Greater:
                    return "{0} > '{1}'";

                case SqlOperators.GreaterEqual:
                    return "{0} >= '{1}'";

                case SqlOperators.Lesser:
                    return "{0} < '{1}'";

                case SqlOperators.LessEqual:
                    return "{0} <= '{1}'";

                case SqlOperators.Contains:
                    return "{0} LIKE '%{1}%'";

                case SqlOperators.NotContains:
                    return "{0} NOT LIKE '%{1}%'";

                case SqlOperators.Starts:
                    return "{0} LIKE '{1}%'";

                case SqlOperators.Ends:
                    return "{0} LIKE '%{1}'";

                case SqlOperators.NotEqual:
                    return "{0} <> '{1}'";

                default:
                    return string.Empty;
            }
        }
    }
}
