/*
 * Renders the scheduler's week cell and quick-info components with bUnit and checks their markup
 * for a given CalendarEventInfo. The week-cell test reads the worker's title, the coworkers, the
 * address text and the map link from the rendered HTML. The quick-info test renders three events
 * and compares the footer button titles in order. The three events are an open one, a billed one,
 * and an open one with no edit callback.
 */
using System.Collections.Generic;
using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Components.Scheduler;
using SyncfusionSchedulerDeleteBug.Business.Events;
using Xunit;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Tests {
    /// <summary>
    /// The event cells and the quick-info content of the scheduler.
    /// </summary>
    public class SchedulerEventTests : BunitContext {
        [Fact]
        public void WeekCellShowsWorkerCoworkersAddressAndMapLink() {
            var calendarEvent = new CalendarEventInfo {
                WorkerId = 5, Coworkers = new List<int> { 9, 3 }, Description = "Fix the door",
                Address_Street = "1 Rue Haute", Address_PostCode = "1000", Address_City = "Lausanne",
            };
            // Only the Event parameter is set, and the checks below depend on the component's CSS
            // classes and on its first anchor element.
            var cell = Render<SchedulerWeekEvent>(parameters => parameters.Add(p => p.Event, calendarEvent));

            Assert.Equal("5", cell.Find(".user-image").GetAttribute("title"));
            // The coworkers are given as 9 then 3, but the expected text is "3, 9", so the cell is
            // expected to list them in ascending order.
            Assert.Contains("3, 9", cell.Markup);
            Assert.Contains("Lausanne Situé à 1 Rue Haute 1000", cell.Find("a").ParentElement.TextContent);
            // The link must end with street, post code and city joined by spaces, each encoded as
            // %20. The visible text above puts the city first instead.
            Assert.EndsWith("destination=1%20Rue%20Haute%201000%20Lausanne", cell.Find("a").GetAttribute("href"));
            Assert.Contains("Fix the door", cell.Markup);
        }

        /// <summary>
        /// Collects each footer button's title in document order, so the assertions check both
        /// which buttons appear and their order.
        /// </summary>
        private static string[] FooterButtons(IRenderedComponent<SchedulerQuickInfoContent> content) =>
            content.FindAll(".quickinfo-footer button").Select(b => b.GetAttribute("title")).ToArray();

        [Fact]
        public void QuickInfoFooterOffersWhatTheEventAllows() {
            var open = Render<SchedulerQuickInfoContent>(parameters => parameters
                .Add(p => p.Event, new CalendarEventInfo { Subject = "open" })
                .Add(p => p.OnEditClicked, () => { }));
            Assert.Equal(new[] { "Edit", "Modifier le status", "Effacer" }, FooterButtons(open));

            var billed = Render<SchedulerQuickInfoContent>(parameters => parameters
                .Add(p => p.Event, new CalendarEventInfo { Subject = "billed", billed = true })
                .Add(p => p.OnEditClicked, () => { }));
            // Setting billed removes edit, status change and delete, leaving only the deletion
            // request.
            Assert.Equal(new[] { "Request deletion" }, FooterButtons(billed));

            var unbound = Render<SchedulerQuickInfoContent>(parameters => parameters
                .Add(p => p.Event, new CalendarEventInfo { Subject = "open" }));
            // Without an OnEditClicked callback the Edit button is not rendered, while the other
            // two buttons for an open event remain.
            Assert.Equal(new[] { "Modifier le status", "Effacer" }, FooterButtons(unbound));
        }
    }
}
