using System;
using System.Collections.Generic;
using System.Linq;
using SyncfusionSchedulerDeleteBug.Business.Interfaces;

namespace SyncfusionSchedulerDeleteBug.Business.Events
{
  /// <summary>
  /// An event as stored and as edited, with the values a creation sets on the edited one.
  /// </summary>
  public class CalendarEventsList : List<CalendarEventInfo>, IHoldOffsetDates
  {
    public CalendarEventsList(CalendarEventInfo original, CalendarEventInfo edited)
    {
      OriginalModel = original;
      NewModel = edited;
      Add(original);
      Add(edited);
    }

    public CalendarEventInfo OriginalModel { get; }

    /// <summary>
    /// The edited event.
    /// </summary>
    public CalendarEventInfo NewModel { get; }
    public bool OffsetApplied { get; private set; }
    public int Id { get; set; }
    public int Resource { get; set; }
    public DateTime StartTimeUtc { get; set; }
    public DateTime EndTimeUtc { get; set; }
    public bool IsNew { get; set; }
    public string Subject { get; set; }

    /// <summary>
    /// The first id is the event's worker, the others its coworkers.
    /// </summary>
    public List<int> WorkerIds { get; set; }
    public string WorkArea { get; set; }
    public int CountryId { get; set; }
    public string CountryName { get; set; }
    public string CompanyName { get; set; }
    public int CompanyId { get; set; }
    public string ProjectName { get; set; }
    public int ProjectId { get; set; }
    public DateTime CreatedServerTimeUtc { get; set; }
    public TimeSpan CreatedServerOffset { get; set; }
    public bool plannered { get; set; }
    public bool billed { get; set; }

    /// <summary>
    /// Copies the creation values onto NewModel, times at offset zero, and moves an end that lies
    /// before the start to the start.
    /// </summary>
    public void Validate()
    {
      var model = NewModel;
      model.Id = Id;
      model.Resource = Resource;
      model.StartTime = new DateTimeOffset(DateTime.SpecifyKind(StartTimeUtc, DateTimeKind.Utc));
      model.EndTime = new DateTimeOffset(DateTime.SpecifyKind(EndTimeUtc, DateTimeKind.Utc));
      model.Subject = Subject;
      model.WorkArea = WorkArea;
      model.CountryId = CountryId;
      model.Country = CountryName;
      model.CompanyName = CompanyName;
      model.CompanyId = CompanyId;
      model.ProjectName = ProjectName;
      model.ProjectId = ProjectId;
      model.CreatedServerTimeUtc = CreatedServerTimeUtc;
      model.CreatedServerOffset = CreatedServerOffset;
      model.plannered = plannered;
      model.billed = billed;
      if (WorkerIds != null)
      {
        model.WorkerId = WorkerIds.FirstOrDefault();
        model.Coworkers = WorkerIds.Skip(1).ToList();
      }
      if (model.EndTime < model.StartTime)
      {
        model.EndTime = model.StartTime;
      }
    }

    /// <summary>
    /// Shows every event's dates at the given offset (same instants) and fills its time-zone
    /// dates.
    /// </summary>
    public void ApplyUserOffset(TimeSpan offset)
    {
      foreach (var item in this)
      {
        if (item.StartTime.HasValue)
        {
          item.StartTime = item.StartTime.Value.ToOffset(offset);
          item.TimezoneStartTime = item.StartTime.Value.DateTime;
        }
        item.StartTimeOffset = offset;
        if (item.EndTime.HasValue)
        {
          item.EndTime = item.EndTime.Value.ToOffset(offset);
          item.TimezoneEndTime = item.EndTime.Value.DateTime;
        }
        item.EndTimeOffset = offset;
      }
      OffsetApplied = true;
    }
  }
}
