using System;
using System.Collections.Generic;
using SyncfusionSchedulerDeleteBug.Business.Events;

namespace SyncfusionSchedulerDeleteBug.Business.Interfaces
{
  /// <summary>
  /// A list of events whose dates can be shown at a user's offset.
  /// </summary>
  public interface IHoldOffsetDates : IEnumerable<CalendarEventInfo>
  {
    bool OffsetApplied { get; }

    /// <summary>
    /// Shifts the object's dates by the given user offset; OffsetApplied reports whether this
    /// happened.
    /// </summary>
    void ApplyUserOffset(TimeSpan offset);
  }
}
