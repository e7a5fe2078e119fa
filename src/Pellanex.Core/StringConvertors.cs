/*
 * Formatting helpers: a byte count shown in binary size units, and a table of strings rendered as
 * separated text whose cells are quoted when they hold the separator, a line break or a leading
 * double quote.
 */
using System.Linq;

namespace Pellanex.Core
{
    public static class StringConvertors
    {
        const string Quote = "\"";

        /// <summary>
        /// Each threshold is a power of 1024; the count is shifted down to the next smaller unit,
        /// then divided by 1024. E.g. 1,610,612,736 &gt;&gt; 20 = 1536, and 1536 / 1024 gives "1.5
        /// GB". MB and KB show whole numbers, larger units up to three decimals, and negative
        /// counts fall through to Bytes.
        /// </summary>
        public static string BytesToSize(long bytes)
        {
            if (bytes >= 0x1000000000000000) // ExaBytes
            {
                return ((double)(bytes >> 50) / 1024).ToString("0.### EB");
            }
            if (bytes >= 0x4000000000000) // PetaBytes
            {
                return ((double)(bytes >> 40) / 1024).ToString("0.### PB");
            }
            if (bytes >= 0x10000000000) // TeraBytes
            {
                return ((double)(bytes >> 30) / 1024).ToString("0.### TB");
            }
            if (bytes >= 0x40000000) // GigaBytes
            {
                return ((double)(bytes >> 20) / 1024).ToString("0.### GB");
            }
            if (bytes >= 0x100000) // MegaBytes
            {
                return ((double)(bytes >> 10) / 1024).ToString("0 MB");
            }
            if (bytes >= 0x400) // KiloBytes
            {
                return ((double)bytes / 1024).ToString("0 KB");
            }
            return bytes.ToString("0 Bytes");
        }

        public static string ToString(this System.Collections.Generic.IList<System.Collections.Generic.IList<string>> table, char separator)
        {
            // A single blank cell is wrapped in quotes, giving "" for null or empty, instead of
            // the empty output Quoted would give.
            if (table.Count == 1 && table[0] != null && table[0].Count == 1 && string.IsNullOrWhiteSpace(table[0][0]))
            {
                return Quote + (table[0][0] ?? string.Empty) + Quote;
            }
       
            return string.Join(System.Environment.NewLine, table.Select(line => string.Join(separator.ToString(), line.Select(cell => cell.Quoted(separator)))));
        }

        public static string Quoted(this string value, char separator)
        {
            if (value.IsNullOrEmpty())
            {
                return string.Empty;
            }

            // Wrapping doubles inner quotes, e.g. a,"b with separator ',' becomes "a,""b"; a quote
            // that is not leading, in a cell needing no other quoting, is left as is.
            if (value.Any(IsLineFeed) || value.Contains(separator) || value.StartsWith(Quote, System.StringComparison.Ordinal))
            {
                return Quote + value.Replace(Quote, Quote + Quote) + Quote;
            }

            return value;
        }

        private static bool IsDoubleQuote(int c)
        {
            return c == 34;
        }

        /// <summary>
        /// 13 and 10 are CR and LF; the char overload below lets value.Any take it as a method
        /// group.
        /// </summary>
        private static bool IsLineFeed(int c)
        {
            return c == 13 || c == 10;
        }

        private static bool IsLineFeed(char c)
        {
            return IsLineFeed((int)c);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
