/*
 * Holds dates used as query criteria and renders them as a short display label: one date on its
 * own, or an earliest-to-latest range when there are several. An extension method copies any
 * sequence of dates into this list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pellanex.Core.Query
{
    [Serializable]
    public class DateList : List<DateTime>
    {
        public DateList()
        {
        }

        public DateList(DateTime date)
        {
            AddDate(date);
        }

        public void AddDate(DateTime date)
        {
            this.Add(date);
        }

        /// <summary>
        /// Only the first equal entry is removed, so a date added twice is still present once.
        /// </summary>
        public void RemoveDate(DateTime date)
        {
            if (this.Contains(date))
            {
                this.Remove(date);
            }
        }

        /// <summary>
        /// Example: 3 Jan and 1 Jan give min 1 Jan and max 3 Jan joined by " - ", in the current
        /// culture's short date format; an empty list gives an empty string.
        /// </summary>
        public string GetDateRangeName()
        {
            string dateName = string.Empty;
            if (this.Count > 1)
            {
                var min = this.Min(x => x.Date).ToShortDateString();
                var max = this.Max(x => x.Date).ToShortDateString();
                dateName = string.Format("{0} - {1}", min, max);
            }
            else if (this.Count == 1)
            {
                dateName = this[0].ToShortDateString();
            }

            return dateName;
        }
    }

    public static class DateListExtensions
    {
        public static DateList ToDateList(this IEnumerable<DateTime> data)
        {
            var dl = new DateList();
            foreach (var d in data)
            {
                dl.Add(d);
            }

            return dl;
        }
    }
}
