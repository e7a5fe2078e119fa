/*
 * Formats a filter value for SQL text. DateTime becomes yyyy-MM-ddTHH:mm:ss in the invariant
 * culture, and other non-null values become invariant strings with each single quote doubled. Null
 * is returned unchanged, and string.Format renders it as empty text.
 */
using System;
using System.Globalization;

namespace Pellanex.Core.Query
{
    public static class SqlValueFormatFactory
    {
        public static object GetDbValueFormat(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            }

            if (value is string)
            {
                return ((string)value).Replace("'", "''");
            }

            if (value != null)
            {
                return (Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty).Replace("'", "''");
            }

            return value;
        }
    }
}
