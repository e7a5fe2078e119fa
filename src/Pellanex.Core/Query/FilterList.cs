/*
 * A serializable list of filters with a helper that drops every filter on one property.
 */
using System;
using System.Collections.Generic;

namespace Pellanex.Core.Query
{
    [Serializable]
    public class FilterList : List<Filter>
    {
        public static FilterList Empty()
        {
            return new FilterList();
        }

        /// <summary>
        /// A null or empty name leaves the list unchanged.
        /// </summary>
        public void Clear(string propertyname)
        {
            if (!string.IsNullOrEmpty(propertyname))
            {
                RemoveAll(x => x.PropertyName == propertyname);
            }
        }
    }
}
