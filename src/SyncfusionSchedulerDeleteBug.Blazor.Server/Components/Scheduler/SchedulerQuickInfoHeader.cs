using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Schedule;
using Syncfusion.Blazor;
using Quanonex.Blazor.Server.Components;
using SyncfusionSchedulerDeleteBug.Business.Events;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components.Scheduler {
    public partial class SchedulerQuickInfoHeader : ComponentBase {
        [Parameter]
        public IHoldCalendarEventInfo Event { get; set; }

        /// <summary>
        /// The address the subject links to.
        /// </summary>
        [Parameter]
        public string Href { get; set; }

        /// <summary>
        /// Shows the worker image, a subject link to Href, a divider and the status of Event.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "display:flex; flex-direction:row; justify-content: left;");
            builder.OpenComponent<UserImageComponent>(2);
            // Event must be set before rendering, since it is dereferenced without a check.
            builder.AddAttribute(3, "UserWorkerId", Event.WorkerId);
            builder.CloseComponent();
            builder.OpenElement(4, "div");
            builder.OpenElement(5, "a");
            builder.AddAttribute(6, "class", "subject");
            builder.AddAttribute(7, "style", "display: inline;");
            builder.AddAttribute(8, "href", Href);
            builder.AddContent(9, Event.Subject);
            builder.CloseElement();
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "text-divider");
            builder.CloseElement();
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "status");
            builder.AddContent(14, Event.Status);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
