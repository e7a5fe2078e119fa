using System;

namespace SyncfusionSchedulerDeleteBug.Business.Interfaces
{
  public interface IHoldOffsetDates
  {
    bool OffsetApplied { get; }

    /// <summary>
    /// Shifts the object's dates by the given user offset; OffsetApplied reports whether this
    /// happened.
    /// </summary>
    void ApplyUserOffset(TimeSpan offset);
  }
}
