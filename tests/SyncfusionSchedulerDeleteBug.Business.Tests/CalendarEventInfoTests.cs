/*
 * Tests CalendarEventInfo's permission rules as the planned and billed flags change, the friendly
 * names of EventRepeat values, and data-annotation validation of a cleared StartTime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using SyncfusionSchedulerDeleteBug.Business.Events;
using Xunit;

namespace SyncfusionSchedulerDeleteBug.Business.Tests
{
  public class CalendarEventInfoTests
  {
    [Theory]
    [InlineData(false, false, true, true, true, false)]
    [InlineData(true, false, true, true, false, true)]
    [InlineData(false, true, false, false, false, true)]
    public void AllowRules_FollowPlannedAndBilled(bool planned, bool billed, bool edit, bool status, bool delete, bool requestDelete)
    {
      var item = new CalendarEventInfo { plannered = planned, billed = billed };

      Assert.Equal(edit, item.AllowsEditing());
      Assert.Equal(status, item.AllowModifyStatus());
      Assert.Equal(delete, item.AllowDelete());
      Assert.Equal(requestDelete, item.AllowRequestDelete());
    }

    [Theory]
    [InlineData(EventRepeat.Daily, "Every day")]
    [InlineData(EventRepeat.Weekly, "Every week")]
    [InlineData(EventRepeat.Monthly, "Every month")]
    [InlineData(EventRepeat.Yearly, "Every year")]
    public void ToFriendlyName_NamesEachRepeat(EventRepeat repeat, string expected)
    {
      Assert.Equal(expected, repeat.ToFriendlyName());
    }

    [Fact]
    public void DataAnnotations_FailOnClearedStartTime()
    {
      var item = new CalendarEventInfo
      {
        Subject = "Visit",
        StartTime = DateTimeOffset.UtcNow,
        EndTime = DateTimeOffset.UtcNow.AddHours(1)
      };
      // The final true makes the validator check every attribute, not just Required ones, and the
      // fully filled item must pass before StartTime is cleared.
      Assert.True(Validator.TryValidateObject(item, new ValidationContext(item), null, true));

      item.StartTime = null;
      var results = new List<ValidationResult>();

      Assert.False(Validator.TryValidateObject(item, new ValidationContext(item), results, true));
      // Clearing StartTime alone is enough to fail, and the error is reported against StartTime.
      Assert.Contains(results, r => r.MemberNames.Contains("StartTime"));
    }
  }
}
