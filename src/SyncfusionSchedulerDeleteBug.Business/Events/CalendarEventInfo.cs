using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SyncfusionSchedulerDeleteBug.Business.Events
{
  /// <summary>
  /// One calendar event: the scheduler's item and the edit dialog's model.
  /// </summary>
  public class CalendarEventInfo : IHoldCalendarEventInfo
  {
    public int Id { get; set; }
    public string Type { get; set; }
    [Required]
    public string Subject { get; set; }
    public string Description { get; set; }
    public string ProjectName { get; set; }
    public string Country { get; set; }
    public bool IsAllDay { get; set; }
    public string BackgroundColor { get; set; }
    public string ForegroundColor { get; set; }
    public bool CurrentTimeMatchesLocal { get; set; }

    /// <summary>
    /// Start with its offset; null while the form's picker is cleared.
    /// </summary>
    [Required]
    public DateTimeOffset? StartTime { get; set; }
    [Required]
    public DateTimeOffset? EndTime { get; set; }

    /// <summary>
    /// StartTime as a UTC DateTime.
    /// </summary>
    DateTime IHoldUtcDateInfo.StartTime
    {
      get => StartTime?.UtcDateTime ?? default;
      set => StartTime = new DateTimeOffset(DateTime.SpecifyKind(value, DateTimeKind.Utc));
    }

    /// <summary>
    /// EndTime as a UTC DateTime.
    /// </summary>
    DateTime IHoldUtcDateInfo.EndTime
    {
      get => EndTime?.UtcDateTime ?? default;
      set => EndTime = new DateTimeOffset(DateTime.SpecifyKind(value, DateTimeKind.Utc));
    }

    public DateTime LastOccurenceDate { get; set; }
    public bool IsRecurring => Repeat != null;
    public DateTime TimezoneStartTime { get; set; }
    public TimeSpan StartTimeOffset { get; set; }
    public DateTime TimezoneEndTime { get; set; }
    public TimeSpan EndTimeOffset { get; set; }
    public int WorkerId { get; set; }
    public string Status { get; set; }

    /// <summary>
    /// Ids of the workers on the event other than WorkerId.
    /// </summary>
    public List<int> Coworkers { get; set; } = new List<int>();
    IEnumerable<int> IHoldCalendarEventInfo.Coworkers => Coworkers;
    public string Address_City { get; set; }
    public string Address_Street { get; set; }
    public string Address_PostCode { get; set; }
    public IEnumerable<IHoldCalendarEventInfo> Items { get; set; }
    public Action<IHoldCalendarEventInfo> ItemSelected { get; set; }
    public EventRepeat? Repeat { get; set; }
    public bool IsRepeat { get; set; }
    public bool plannered { get; set; }
    public bool billed { get; set; }
    public string WorkArea { get; set; }
    public int CountryId { get; set; }
    public string CompanyName { get; set; }
    public int CompanyId { get; set; }
    public int ProjectId { get; set; }
    public int Resource { get; set; }
    public DateTime CreatedServerTimeUtc { get; set; }
    public TimeSpan CreatedServerOffset { get; set; }

    /// <summary>
    /// A billed event can no longer be edited.
    /// </summary>
    public bool AllowsEditing()
    {
      return !billed;
    }

    public bool AllowModifyStatus()
    {
      return !billed;
    }

    /// <summary>
    /// Neither a billed nor a planned event can be deleted directly.
    /// </summary>
    public bool AllowDelete()
    {
      return !billed && !plannered;
    }

    public bool AllowRequestDelete()
    {
      return !AllowDelete();
    }

    /// <summary>
    /// A member-wise copy with its own Coworkers list, so a copy can be edited apart from the
    /// stored event.
    /// </summary>
    public CalendarEventInfo Copy()
    {
      var copy = (CalendarEventInfo)MemberwiseClone();
      copy.Coworkers = Coworkers == null ? null : new List<int>(Coworkers);
      return copy;
    }
  }
}
