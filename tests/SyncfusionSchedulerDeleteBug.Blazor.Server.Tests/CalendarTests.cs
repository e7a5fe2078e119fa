/*
 * Drives the calendar page in bUnit against a ScheduleController store shared with the test. It
 * checks that create, modify, close, delete, move and resize actions in the scheduler and edit
 * dialog reach the store, and that the rendered markup follows. Tests seed the store through
 * Stored, render the page, click or change elements by CSS selector, and save through Submit. Some
 * tests call the dialog's Create, Edit and EditOccurence inside InvokeAsync, followed by
 * UpdateActionStatus(true), before reading the markup. The last test calls the store's EventDelete
 * directly.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using SyncfusionSchedulerDeleteBug.Blazor.Server;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Pages;
using SyncfusionSchedulerDeleteBug.Business.Events;
using Xunit;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Tests {
    /// <summary>
    /// The calendar page as the program joins it: scheduler, edit dialog and the circuit's store.
    /// </summary>
    public class CalendarTests : BunitContext {
        /// <summary>
        /// Registered as a singleton in the constructor, so the rendered page and the test read and
        /// write the same event list.
        /// </summary>
        private readonly ScheduleController store = new ScheduleController();
        /// <summary>
        /// Midnight today in UTC with a zero offset. Every expected time is built from this value.
        /// </summary>
        private static readonly DateTimeOffset Today = new DateTimeOffset(DateTime.UtcNow.Date, TimeSpan.Zero);

        public CalendarTests() {
            // Loose mode lets JS interop calls the test hasn't set up return default results
            // instead of failing the render.
            JSInterop.Mode = JSRuntimeMode.Loose;
            Services.AddSingleton(store);
            Services.AddScoped<TimeZoneService>();
        }

        /// <summary>
        /// Adds a one-hour event starting at the given hour of Today straight to the store. It
        /// returns that instance so a test can check whether the page changed it in place.
        /// </summary>
        private CalendarEventInfo Stored(int id, string subject, int hour) {
            var stored = new CalendarEventInfo { Id = id, Subject = subject, StartTime = Today.AddHours(hour), EndTime = Today.AddHours(hour + 1) };
            store.Events.Add(stored);
            return stored;
        }

        /// <summary>
        /// The edit form is found by its id, so Find throws if no dialog is open.
        /// </summary>
        private static void Submit(IRenderedComponent<Calendar> page) => page.Find("form#CalendarEventEditForm").Submit();

        [Fact]
        public void AddButtonCreatesAnEventWithTheNextFreeId() {
            // With only Id 4 in the store, the new event must get 5. This shows the Id follows the
            // highest stored Id rather than the count of events.
            Stored(4, "kept", 8);
            var page = Render<Calendar>();
            page.Find("button.e-progress-btn").Click();
            Assert.Contains("create test", page.Find(".custom-dialog-header").TextContent);
            page.Find("textarea#event-info").Change("Bring the keys");
            Submit(page);

            var created = store.Events.Single(e => e.Id == 5);
            Assert.Equal("Bring the keys", created.Description);
            // A new event defaults to one hour. After saving, the dialog closes and the scheduler
            // shows the appointment under its new Id.
            Assert.Equal(TimeSpan.FromHours(1), created.EndTime - created.StartTime);
            Assert.Empty(page.FindAll(".custom-dialog"));
            Assert.Single(page.FindAll(".e-appointment[data-id='5']"));
        }

        [Fact]
        public void ClickingAnEventOpensItAndModifyReplacesTheStoredEvent() {
            var stored = Stored(1, "Visit", 9);
            var page = Render<Calendar>();
            page.Find(".e-appointment[data-id='1'] .e-appointment-details").Click();
            Assert.Contains("modify Visit", page.Find(".custom-dialog-header").TextContent);
            Assert.Equal("Modify", page.Find(".e-footer-content button").TextContent);
            page.Find("input#event_StartDate + input[type=time]").Change("11:00");
            page.Find("textarea#event-info").Change("moved");
            // Before submit, the stored instance is still untouched, so the dialog edits a copy.
            // After submit, the store still holds a single event, now with the new description and
            // an 11:00 start.
            Assert.Null(stored.Description);
            Submit(page);

            var changed = store.Events.Single();
            Assert.Equal("moved", changed.Description);
            Assert.Equal(Today.AddHours(11), changed.StartTime);
        }

        [Fact]
        public void ClosingWithoutModifyChangesNothing() {
            var stored = Stored(1, "Visit", 9);
            var page = Render<Calendar>();
            page.Find(".e-appointment-details").Click();
            page.Find("textarea#event-info").Change("not kept");
            // Closing drops the edits: the same instance stays in the store with no description.
            page.Find("button.custom-dialog-close").Click();

            Assert.Empty(page.FindAll(".custom-dialog"));
            Assert.Same(stored, store.Events.Single());
            Assert.Null(stored.Description);
        }

        [Fact]
        public void DeleteRemovesTheEventFromTheStoreAndTheScheduler() {
            Stored(1, "Visit", 9);
            Stored(2, "Stay", 10);
            var page = Render<Calendar>();
            // The delete button inside appointment 1 removes only that event, from both the store
            // and the markup.
            page.Find(".e-appointment[data-id='1'] button.e-event-delete").Click();

            Assert.Equal(2, store.Events.Single().Id);
            Assert.Empty(page.FindAll(".e-appointment[data-id='1']"));
        }

        [Fact]
        public void MoveAndResizeGiveTheStoredEventItsNewTimes() {
            var stored = Stored(1, "Visit", 9);
            var page = Render<Calendar>();
            // Moving later shifts start and end by a day and keeps the one-hour length, so 9 to 10
            // today becomes 9 to 10 tomorrow.
            page.Find("button.e-move-later").Click();
            Assert.Equal(Today.AddDays(1).AddHours(9), stored.StartTime);
            Assert.Equal(Today.AddDays(1).AddHours(10), stored.EndTime);

            // Resizing keeps the start and pushes the end out by one more day, to 10:00 the day
            // after tomorrow.
            page.Find("button.e-resize").Click();
            Assert.Equal(Today.AddDays(1).AddHours(9), stored.StartTime);
            Assert.Equal(Today.AddDays(2).AddHours(10), stored.EndTime);
        }

        [Fact]
        public void DayCellOpensTheDialogForThatDay() {
            var page = Render<Calendar>();
            // The first day row's data-date is read before clicking, because the dialog's start
            // date input must show that same value.
            var firstDay = page.Find(".e-day-row").GetAttribute("data-date");
            page.Find("button.e-work-cells").Click();

            Assert.Contains("create test", page.Find(".custom-dialog-header").TextContent);
            Assert.Equal(firstDay, page.Find("input#event_StartDate").GetAttribute("value"));
            // Opening the dialog stores nothing; the event is saved only on submit.
            Assert.Empty(store.Events);
        }

        [Fact]
        public void ClearedStartDateShowsTheRequiredMessageAndSavesNothing() {
            var page = Render<Calendar>();
            page.Find("button.e-progress-btn").Click();
            // Clearing the start date makes the form invalid. The required message appears,
            // nothing is stored and the dialog stays open.
            page.Find("input#event_StartDate").Change("");
            Submit(page);

            Assert.Contains("The StartTime field is required.", page.Markup);
            Assert.Empty(store.Events);
            Assert.NotEmpty(page.FindAll(".custom-dialog"));
        }

        [Fact]
        public async Task EditOfAnUnknownIdShowsNotFoundAndLeavesTheDialogClosed() {
            var page = Render<Calendar>();
            // The dialog methods run through InvokeAsync so they execute on the renderer's
            // dispatcher. No stored event has Id 42.
            await page.InvokeAsync(() => page.Instance.EventEditDialog.Edit(42));
            await page.InvokeAsync(() => page.Instance.EventEditDialog.UpdateActionStatus(true));

            // An unknown Id shows a toast with Not found (404), and the dialog does not open.
            Assert.Contains("Not found (404)", page.Find(".e-toast").TextContent);
            Assert.Empty(page.FindAll(".custom-dialog"));
        }

        [Fact]
        public void MonthCellListsTheDaysEventsAndOpensTheChosenOne() {
            Stored(1, "Morning", 8);
            Stored(2, "Evening", 18);
            var page = Render<Calendar>();
            var cell = page.Find(".e-appointment[data-id='1']");
            // Both events fall on the same day, so the split button on event 1's cell lists both
            // in start-time order. Choosing the second item and then the main button opens
            // Evening, not Morning.
            cell.QuerySelector("button.mdi-split-toggle").Click();
            var items = page.FindAll(".e-appointment[data-id='1'] li.mdi-split-item");
            Assert.Equal(new[] { "Morning", "Evening" }, items.Select(i => i.QuerySelector("a.subject").TextContent));

            items[1].Click();
            page.Find(".e-appointment[data-id='1'] button.mdi-split-main").Click();
            Assert.Contains("modify Evening", page.Find(".custom-dialog-header").TextContent);
        }

        [Fact]
        public void RepeatChosenInTheDialogMakesTheEndReadOnlyAndIsStoredOnModify() {
            Stored(1, "Visit", 9);
            var page = Render<Calendar>();
            page.Find(".e-appointment-details").Click();
            page.Find("button.select-repeat-option").Click();
            // Picking Every week makes the end date read-only, labels it with the repeat, and
            // changes the selection button text to Repeating.
            page.FindAll("button.select-event-repeat-option").Single(b => b.TextContent == "Every week").Click();

            Assert.Equal("Repeat: Every week", page.Find("label[for=event_EndDate] + span").GetAttribute("title"));
            Assert.Equal("Repeating", page.Find("button.mdi-selection-button span").TextContent);
            Assert.True(page.Find("input#event_EndDate").HasAttribute("readonly"));
            Submit(page);

            var changed = store.Events.Single();
            // On submit the weekly repeat is stored, and IsRepeat reports true.
            Assert.Equal(EventRepeat.Weekly, changed.Repeat);
            Assert.True(changed.IsRepeat);
        }

        [Fact]
        public void NextPeriodThenAddCreatesTheEventOnTheNewDate() {
            var page = Render<Calendar>();
            page.Find("button.e-next").Click();
            var next = Today.AddMonths(1);
            // The next button moves the view one month on from Today. Add then uses the view date,
            // at midnight, as the start date, and that is the StartTime stored.
            Assert.Equal(next.Date, page.Instance.CurrentViewDate);
            page.Find("button.e-progress-btn").Click();
            Assert.Equal(next.ToString("yyyy-MM-dd"), page.Find("input#event_StartDate").GetAttribute("value"));
            Submit(page);

            Assert.Equal(next, store.Events.Single().StartTime);
        }

        [Fact]
        public async Task CreateFromCriteriaStoresItsSubjectWorkerAndCoworkers() {
            var page = Render<Calendar>();
            var criteria = new CalendarEventCreateCriteria {
                Subject = "Audit", StartTime = Today.AddHours(9), EndTime = Today.AddHours(10), WorkerIds = new System.Collections.Generic.List<int> { 7, 8, 9 }
            };
            await page.InvokeAsync(() => page.Instance.EventEditDialog.Create(criteria));
            await page.InvokeAsync(() => page.Instance.EventEditDialog.UpdateActionStatus(true));
            Assert.Contains("create Audit", page.Find(".custom-dialog-header").TextContent);
            Submit(page);

            var created = store.Events.Single();
            Assert.Equal("Audit", created.Subject);
            Assert.Equal(7, created.WorkerId);
            // The first WorkerId in the list (7) becomes WorkerId, and the rest (8 and 9) become
            // Coworkers.
            Assert.Equal(new[] { 8, 9 }, created.Coworkers);
        }

        [Fact]
        public async Task EditOccurenceMovesTheTimesToTheGivenDateAndStoresThemOnlyOnModify() {
            var stored = Stored(1, "Visit", 9);
            var page = Render<Calendar>();
            var date = Today.AddDays(3);
            await page.InvokeAsync(() => page.Instance.EventEditDialog.EditOccurence(1, date.Date));
            await page.InvokeAsync(() => page.Instance.EventEditDialog.UpdateActionStatus(true));
            Assert.Contains("modify Visit", page.Find(".custom-dialog-header").TextContent);
            // EditOccurence shows the given date with the stored time of day, 09:00, while the
            // stored event stays on Today. Submit then moves start and end to that date and keeps
            // the one-hour length.
            Assert.Equal(date.ToString("yyyy-MM-dd"), page.Find("input#event_StartDate").GetAttribute("value"));
            Assert.Equal("09:00", page.Find("input#event_StartDate + input[type=time]").GetAttribute("value"));
            Assert.Equal(Today.AddHours(9), stored.StartTime);
            Submit(page);

            var changed = store.Events.Single();
            Assert.Equal(date.AddHours(9), changed.StartTime);
            Assert.Equal(date.AddHours(10), changed.EndTime);
        }

        [Fact]
        public void EventDeleteAppendsTheDeletedRecordsToTheChangedList() {
            var deleted = new CalendarEventInfo { Id = 1 };
            var changed = new System.Collections.Generic.List<CalendarEventInfo> { new CalendarEventInfo { Id = 2 } };
            store.EventDelete(new System.Collections.Generic.List<CalendarEventInfo> { deleted }, changed);
            // EventDelete appends the deleted records to the end of the changed list, so [2] plus
            // [1] gives 2 then 1.
            Assert.Equal(new[] { 2, 1 }, changed.Select(e => e.Id));
        }
    }
}
