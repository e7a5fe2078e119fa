/*
 * Renders an event's body for day and week cells and as the default quick-info content: the
 * worker's image, the sorted co-worker names, the city with a map-directions link on the street,
 * and the description.
 */
using SyncfusionSchedulerDeleteBug.Business.Events;
using Syncfusion.Blazor.Schedule;
using Syncfusion.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Quanonex.Blazor.Server.Components;
using System.Linq;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components.Scheduler {
    public partial class SchedulerWeekEvent : ComponentBase {
        /// <summary>
        /// Optional: a null Event renders nothing, but a set Event must have a non-null Coworkers
        /// collection, since it is sorted without a check.
        /// </summary>
        [Parameter]
        public IHoldCalendarEventInfo Event { get; set; }

        /// <summary>
        /// Map directions to the event's street, post code and city.
        /// </summary>
        private string MapDirectionsLink => "https://www.google.com/maps/dir/?api=1&destination="
            + System.Uri.EscapeDataString(string.Join(" ", Event.Address_Street, Event.Address_PostCode, Event.Address_City));

        /// <summary>
        /// Renders nothing for a null Event; otherwise it shows the worker, co-workers, address and
        /// description.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            if (Event != null)
            {
                builder.OpenElement(0, "span");
                builder.AddAttribute(1, "style", "display: inline-flex");
                builder.OpenComponent<UserImageComponent>(2);
                builder.AddAttribute(3, "UserWorkerId", Event.WorkerId);
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(4, "span");
                builder.AddAttribute(5, "style", "display: inline-flex;");
                // Co-workers are ordered by their ToString text so the list is stable from one
                // render to the next, and joined with ", ".
                builder.AddContent(6, string.Join(", ", Event.Coworkers.OrderBy(coworker => coworker.ToString())));
                builder.CloseElement();
                // Line breaks split the output into three rows: people, address, description.
                builder.OpenElement(7, "br");
                builder.CloseElement();

                builder.OpenElement(8, "span");
                builder.AddAttribute(9, "style", "display: inline-flex;");
                // Reads as city, " Situé à ", the street as a link, then the post code.
                builder.AddContent(10, Event.Address_City);
                builder.AddContent(11, " Situé à ");
                builder.OpenElement(12, "a");
                // MapDirectionsLink joins street, post code and city with spaces and escapes them,
                // e.g. "1 Main St", "75001", "Lyon" gives
                // destination=1%20Main%20St%2075001%20Lyon.
                builder.AddAttribute(13, "href", MapDirectionsLink);
                builder.AddContent(14, Event.Address_Street);
                builder.CloseElement();
                builder.AddContent(15, " ");
                builder.AddContent(16, Event.Address_PostCode);
                builder.CloseElement();
                builder.OpenElement(17, "br");
                builder.CloseElement();

                builder.OpenElement(18, "span");
                builder.AddAttribute(19, "style", "display: inline-flex; ");
                // The description is added as text, so any markup in it is shown as literal
                // characters rather than rendered.
                builder.AddContent(20, Event.Description);
                builder.CloseElement();
            }
        }
    }
}
