using System;

namespace Pellanex.Core.Query
{
    public static class SqlValueFormatFactory
    {
        public static object GetDbValueFormat(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss");
            }

            if (value is string)
            {
                return ((string)value).Replace("'", "''");
            }

            if (value != null)
            {
                return (Convert.ToString(value) ?? string.Empty).Replace("'", "''");
            }

            return value;
        }
    }
}
