using System;
using System.Collections.Generic;

namespace SyncfusionSchedulerDeleteBug.Business.Events
{
  /// <summary>
  /// The values a new event is created from; the first of WorkerIds becomes its worker.
  /// </summary>
  public class CalendarEventCreateCriteria
  {
    public string Subject { get; set; }
    public DateTimeOffset StartTime { get; set; }
    public DateTimeOffset EndTime { get; set; }
    public List<int> WorkerIds { get; set; }
    public string WorkArea { get; set; }
    public int CountryId { get; set; }
    public string CountryName { get; set; }
    public string CompanyName { get; set; }
    public int CompanyId { get; set; }
    public string ProjectName { get; set; }
    public int ProjectId { get; set; }
    public bool CreatePlannered { get; set; }
    public bool CreateBilled { get; set; }
  }
}
