/*
 * A serializable list of integer ids.
 */
using System;
using System.Collections.Generic;

namespace Pellanex.Core.Query
{
    [Serializable]
    public class IdList : List<int>
    {
        public IdList()
        {
        }

        public IdList(int id)
        {
            AddId(id);
        }

        /// <summary>
        /// Zero and negative ids are ignored, so new IdList(0) produces an empty list.
        /// </summary>
        public void AddId(int id)
        {
            if (id > 0)
            {
                this.Add(id);
            }
        }

        public void RemoveId(int id)
        {
            this.Remove(id);
        }
    }
}
