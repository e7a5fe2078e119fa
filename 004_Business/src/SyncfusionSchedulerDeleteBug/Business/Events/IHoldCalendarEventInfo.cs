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
  }
}
