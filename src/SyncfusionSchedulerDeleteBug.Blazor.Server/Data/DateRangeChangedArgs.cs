using System;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Data {
    /// <summary>
    /// A requested date range; per the property notes, both bounds hold UTC times.
    /// </summary>
    public class DateRangeChangedArgs {
        /// <summary>
        /// <para>
        /// Start date of the period being covered by the requested data.
        /// </para> 
        /// <para>
        /// Date l'heure est Utc
        /// </para>
        /// </summary>
        public DateTime From { get; set; }
        /// <summary>
        /// <para>
        /// End date of the period being covered by the requested data.
        /// </para> 
        /// <para>
        /// Date l'heure est Utc
        /// </para>
        /// </summary>
        public DateTime To { get; set; }
    }
}
