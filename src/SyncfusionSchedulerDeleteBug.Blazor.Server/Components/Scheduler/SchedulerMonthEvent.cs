/*
 * Draws one event in a month cell as a split button. The face of the button shows the event in its
 * week-cell form. The drop-down lists Event.Items, and each item is a quick-info card with only
 * its header shown.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Schedule;
using Syncfusion.Blazor;
using SyncfusionSchedulerDeleteBug.Business.Events;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components.Scheduler {
    public class SchedulerMonthEvent : ComponentBase {
        [Parameter]
        public IHoldCalendarEventInfo Event { get; set; }

        /// <summary>
        /// Event must be set before rendering, because Items, ItemSelected and the face template
        /// read it without a check.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // The list is 220px wide, clicks on the button go to Event.ItemSelected, and
            // TextMapper uses each item's subject as its text.
            builder.OpenComponent<MelsaLin.Blazor.Components.MdiSplitButton<IHoldCalendarEventInfo>>(0);
            builder.AddAttribute(1, "ListWidth", "220px");
            builder.AddAttribute(2, "Items", Event.Items);
            builder.AddAttribute(3, "Item", Event);
            // Picking an item replaces the Event parameter in this component only; the parent's
            // next render sets Event again.
            builder.AddAttribute(4, "ItemChanged", EventCallback.Factory.Create<IHoldCalendarEventInfo>(this, value => Event = value));
            builder.AddAttribute(5, "OnClickCallback", Event.ItemSelected);
            builder.AddAttribute(6, "TextMapper", new RenderFragment<IHoldCalendarEventInfo>(item => textBuilder => {
                textBuilder.AddContent(7, item.Subject);
            }));
            builder.AddAttribute(8, "ContentTemplate", new RenderFragment(contentBuilder => {
                contentBuilder.OpenComponent<SchedulerWeekEvent>(9);
                contentBuilder.AddAttribute(10, "Event", Event);
                contentBuilder.CloseComponent();
            }));
            builder.AddAttribute(11, "ItemTemplate", new RenderFragment<IHoldCalendarEventInfo>(context => itemBuilder => {
                itemBuilder.OpenComponent<SchedulerQuickInfoContent>(12);
                // Each item's card turns off its footer and content and shows
                // SchedulerQuickInfoHeader for that item.
                itemBuilder.AddAttribute(18, "Event", context);
                itemBuilder.AddAttribute(13, "ShowFooter", false);
                itemBuilder.AddAttribute(14, "ShowContent", false);
                itemBuilder.AddAttribute(15, "HeaderContent", new RenderFragment<IHoldCalendarEventInfo>(headerEvent => headerBuilder => {
                    headerBuilder.OpenComponent<SchedulerQuickInfoHeader>(16);
                    headerBuilder.AddAttribute(17, "Event", headerEvent);
                    headerBuilder.CloseComponent();
                }));
                itemBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
