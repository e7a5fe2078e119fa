using SyncfusionSchedulerDeleteBug.Business.Events;
using System.Collections.Generic;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server {
    public class ScheduleController {
        /// <summary>
        /// Appends every deleted record to changedrecords, so a caller sees deletions inside the
        /// changed list. Both lists must be non-null; duplicates are not filtered.
        /// </summary>
        public void EventDelete(System.Collections.Generic.List<SyncfusionSchedulerDeleteBug.Business.Events.CalendarEventInfo> deletedrecords, System.Collections.Generic.List<SyncfusionSchedulerDeleteBug.Business.Events.CalendarEventInfo> changedrecords) {
            changedrecords.AddRange(deletedrecords);
        }
    }
}
