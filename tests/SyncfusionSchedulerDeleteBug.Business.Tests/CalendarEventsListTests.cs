/*
 * Tests CalendarEventsList, built from an original and a new CalendarEventInfo and enumerable as a
 * collection of both. Validate copies the list's own fields onto NewModel, pulls an end that comes
 * before the start up to the start, and splits worker ids into a worker and coworkers.
 * ApplyUserOffset moves every item's times into the given offset and fills their wall-clock
 * fields.
 */
using System;
using System.Collections.Generic;
using SyncfusionSchedulerDeleteBug.Business.Events;
using Xunit;

namespace SyncfusionSchedulerDeleteBug.Business.Tests
{
  public class CalendarEventsListTests
  {
    /// <summary>
    /// UTC kind makes new DateTimeOffset(Start) take a zero offset.
    /// </summary>
    private static readonly DateTime Start = new DateTime(2025, 3, 10, 8, 0, 0, DateTimeKind.Utc);

    private static CalendarEventsList NewList()
    {
      return new CalendarEventsList(new CalendarEventInfo(), new CalendarEventInfo());
    }

    [Fact]
    public void Validate_CopiesCreationValuesOntoNewModel()
    {
      var created = new DateTime(2025, 3, 1, 12, 0, 0, DateTimeKind.Utc);
      var list = NewList();
      list.Id = 7;
      list.Resource = 2;
      list.StartTimeUtc = Start;
      list.EndTimeUtc = Start.AddHours(1);
      list.Subject = "Visit";
      list.WorkArea = "North";
      list.CountryId = 33;
      list.CountryName = "France";
      list.CompanyName = "Acme";
      list.CompanyId = 4;
      list.ProjectName = "Roof";
      list.ProjectId = 5;
      list.CreatedServerTimeUtc = created;
      list.CreatedServerOffset = TimeSpan.FromHours(1);
      // The lowercase plannered and billed flags are copied like the other fields.
      list.plannered = true;
      list.billed = true;

      list.Validate();

      var model = list.NewModel;
      Assert.Equal(7, model.Id);
      Assert.Equal(2, model.Resource);
      // The offset is checked separately, because DateTimeOffset equality compares instants and
      // ignores the offset.
      Assert.Equal(new DateTimeOffset(Start), model.StartTime);
      Assert.Equal(TimeSpan.Zero, model.StartTime.Value.Offset);
      Assert.Equal(new DateTimeOffset(Start.AddHours(1)), model.EndTime);
      Assert.Equal("Visit", model.Subject);
      Assert.Equal("North", model.WorkArea);
      Assert.Equal(33, model.CountryId);
      // CountryName on the list ends up in the model's Country property.
      Assert.Equal("France", model.Country);
      Assert.Equal("Acme", model.CompanyName);
      Assert.Equal(4, model.CompanyId);
      Assert.Equal("Roof", model.ProjectName);
      Assert.Equal(5, model.ProjectId);
      Assert.Equal(created, model.CreatedServerTimeUtc);
      Assert.Equal(TimeSpan.FromHours(1), model.CreatedServerOffset);
      Assert.True(model.plannered);
      Assert.True(model.billed);
      // OriginalModel keeps its null Subject, so Validate writes only to NewModel.
      Assert.Null(list.OriginalModel.Subject);
    }

    [Fact]
    public void Validate_MovesEndBeforeStartToStart()
    {
      var list = NewList();
      list.StartTimeUtc = Start;
      // Example: a start at 08:00 and an end at 06:00. Validate moves the end to 08:00, giving an
      // event of zero length.
      list.EndTimeUtc = Start.AddHours(-2);

      list.Validate();

      Assert.Equal(list.NewModel.StartTime, list.NewModel.EndTime);
    }

    [Fact]
    public void Validate_FirstWorkerIsWorkerIdOthersAreCoworkers()
    {
      var list = NewList();
      // With ids 11, 12 and 13, the first becomes WorkerId and the rest, in their order, become
      // Coworkers.
      list.WorkerIds = new List<int> { 11, 12, 13 };

      list.Validate();

      Assert.Equal(11, list.NewModel.WorkerId);
      Assert.Equal(new[] { 12, 13 }, list.NewModel.Coworkers);
    }

    [Fact]
    public void ApplyUserOffset_MovesDatesToOffsetAndFillsTimezoneDates()
    {
      var offset = TimeSpan.FromHours(2);
      // Start is UTC, so start is 08:00 at offset zero.
      var start = new DateTimeOffset(Start);
      var list = new CalendarEventsList(
        new CalendarEventInfo { StartTime = start, EndTime = start.AddHours(1) },
        new CalendarEventInfo { StartTime = start.AddDays(1), EndTime = start.AddDays(1).AddHours(3) });

      list.ApplyUserOffset(offset);

      Assert.True(list.OffsetApplied);
      foreach (var item in list)
      {
        Assert.Equal(offset, item.StartTime.Value.Offset);
        Assert.Equal(offset, item.EndTime.Value.Offset);
        // The Timezone fields hold the clock time seen at the user's offset, as a DateTime without
        // offset information.
        Assert.Equal(item.StartTime.Value.DateTime, item.TimezoneStartTime);
        Assert.Equal(item.EndTime.Value.DateTime, item.TimezoneEndTime);
        Assert.Equal(offset, item.StartTimeOffset);
        Assert.Equal(offset, item.EndTimeOffset);
      }
      Assert.Equal(start, list.OriginalModel.StartTime);
      // Example: 08:00 UTC seen at +2 hours reads 10:00, which TimezoneStartTime stores. StartTime
      // still equals start because the instant is unchanged.
      Assert.Equal(new DateTime(2025, 3, 10, 10, 0, 0), list.OriginalModel.TimezoneStartTime);
      Assert.Equal(start.AddDays(1).AddHours(3), list.NewModel.EndTime);
    }
  }
}
