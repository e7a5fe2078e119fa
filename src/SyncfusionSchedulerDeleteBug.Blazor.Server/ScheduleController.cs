using SyncfusionSchedulerDeleteBug.Business.Events;
using System.Collections.Generic;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server {
    public class ScheduleController {
        /// <summary>
        /// The circuit's events: the scheduler's data source, read and changed by the page and the
        /// edit dialog.
        /// </summary>
        public List<CalendarEventInfo> Events { get; } = new List<CalendarEventInfo>();

        /// <summary>
        /// Appends every deleted record to changedrecords, so a caller sees deletions inside the
        /// changed list. Both lists must be non-null; duplicates are not filtered.
        /// </summary>
        public void EventDelete(List<CalendarEventInfo> deletedrecords, List<CalendarEventInfo> changedrecords) {
            changedrecords.AddRange(deletedrecords);
        }
    }
}
