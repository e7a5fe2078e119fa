using System;
using System.Collections.Generic;

namespace SyncfusionSchedulerDeleteBug.Business.Events
{
  /// <summary>
  /// Combines the UTC, time-zone and event date contracts, so one event object exposes its dates in
  /// both forms plus display details.
  /// </summary>
  public interface IHoldCalendarEventInfo : IHoldEventDateInfo, IHoldTimezoneDateInfo, IHoldUtcDateInfo
  {
    int Id { get; }
    string Type { get; }
    string Subject { get; }
    string Description { get; }
    string ProjectName { get; }
    string Country { get; }
    bool IsAllDay { get; }
    string BackgroundColor { get; }
    string ForegroundColor { get; }
    bool CurrentTimeMatchesLocal { get; }
    int WorkerId { get; }
    string Status { get; }

    /// <summary>
    /// Ids of the workers on the event other than WorkerId.
    /// </summary>
    IEnumerable<int> Coworkers { get; }
    string Address_City { get; }
    string Address_Street { get; }
    string Address_PostCode { get; }

    /// <summary>
    /// The events shown together with this one, e.g. those of the same day.
    /// </summary>
    IEnumerable<IHoldCalendarEventInfo> Items { get; }

    /// <summary>
    /// Called with the event chosen among Items.
    /// </summary>
    Action<IHoldCalendarEventInfo> ItemSelected { get; }

    bool AllowsEditing();
    bool AllowModifyStatus();
    bool AllowDelete();

    /// <summary>
    /// True when a deletion may be requested because a direct delete is not allowed.
    /// </summary>
    bool AllowRequestDelete();
  }
}
