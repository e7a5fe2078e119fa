using System;

namespace SyncfusionSchedulerDeleteBug.Business.Events
{
  /// <summary>
  /// How often a repeating event comes back.
  /// </summary>
  public enum EventRepeat
  {
    Daily,
    Weekly,
    Monthly,
    Yearly
  }

  public static class EventRepeatExtensions
  {
    /// <summary>
    /// The name shown to users, e.g. "Every week" for Weekly.
    /// </summary>
    public static string ToFriendlyName(this EventRepeat repeat)
    {
      switch (repeat)
      {
        case EventRepeat.Daily:
          return "Every day";
        case EventRepeat.Weekly:
          return "Every week";
        case EventRepeat.Monthly:
          return "Every month";
        case EventRepeat.Yearly:
          return "Every year";
        default:
          throw new ArgumentOutOfRangeException(nameof(repeat), repeat, null);
      }
    }
  }
}
