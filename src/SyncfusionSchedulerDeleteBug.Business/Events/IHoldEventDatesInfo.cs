using System;

namespace SyncfusionSchedulerDeleteBug.Business.Events
{
  /// <summary>
  /// Marks an object that carries event dates; the dates themselves come from IHoldUtcDateInfo
  /// and IHoldTimezoneDateInfo.
  /// </summary>
  public interface IHoldEventDateInfo
  {
  }

  public interface IHoldUtcDateInfo
  {
    /// <summary>
    /// Settable so callers can shift stored UTC dates.
    /// </summary>
    DateTime StartTime { get; set; }
    DateTime EndTime { get; set; }
    DateTime LastOccurenceDate { get; set; }
    bool IsRecurring { get; }
  }

  /// <summary>
  /// Time-zone dates carry their own offsets for start and end, which may differ.
  /// </summary>
  public interface IHoldTimezoneDateInfo
  {
    DateTime TimezoneStartTime { get; set; }
    TimeSpan StartTimeOffset { get; set; }
    DateTime TimezoneEndTime { get; set; }
    TimeSpan EndTimeOffset { get; set; }
  }
}
