/*
 * Lays out the calendar page. It holds a full-height Syncfusion scheduler over CalendarEventInfo
 * with month, day and week views, plus a footer in which an Error component wraps the event edit
 * dialog and an add button. Scheduler actions, drags, resizes, clicks and popups go to the page's
 * handlers, and the selected date is two-way bound to CurrentViewDate. The dialog reports changes
 * back through OnEventChanged. Captured references to the scheduler, the dialog, the button and
 * the Error component let the page drive them after the first render.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Buttons;
using Syncfusion.Blazor.Navigations;
using Syncfusion.Blazor.Schedule;
using Syncfusion.Blazor.SplitButtons;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Components.Scheduler;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Shared;
using SyncfusionSchedulerDeleteBug.Business.Events;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Pages {
    [Route("/calendar")]
    public partial class Calendar : ComponentBase {
        /// <summary>
        /// This is a public field, not a parameter, so Blazor never sets it from markup.
        /// </summary>
        public string[] GroupData;

        /// <summary>
        /// Supplied by an enclosing Error component, if there is one. The Error rendered in this
        /// page's footer cascades only to its own children.
        /// </summary>
        [CascadingParameter]
        public Error Error { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "position: relative; width: 100%; height: 100%;margin: auto");

            builder.OpenComponent<SfSchedule<CalendarEventInfo>>(2);
            builder.AddAttribute(3, "Height", "100%");
            // The scheduler's own quick-info popup is turned off, so event clicks are left to
            // OnEventClick.
            builder.AddAttribute(4, "ShowQuickInfo", false);
            builder.AddAttribute(5, "EnableLazyRendering", true);
            builder.AddAttribute(6, "ShowHeaderBar", true);
            builder.AddAttribute(7, "AllowDragAndDrop", true);
            builder.AddAttribute(8, "EventSettings", EventData);
            builder.AddAttribute(9, "TimeScale-Enable", "true");
            builder.AddAttribute(10, "SelectedDate", CurrentViewDate);
            // Writing the navigated date back to CurrentViewDate keeps the scheduler on that date
            // when the page re-renders.
            builder.AddAttribute(11, "SelectedDateChanged", EventCallback.Factory.Create<DateTime>(this, value => CurrentViewDate = value));
            builder.AddAttribute(12, "ChildContent", new RenderFragment(scheduleBuilder => {
                // Each handler is wrapped in an EventCallback with this page as receiver, so the
                // page re-renders after each handler runs.
                scheduleBuilder.OpenComponent<ScheduleEvents<CalendarEventInfo>>(13);
                scheduleBuilder.AddAttribute(14, "OnPopupOpen", EventCallback.Factory.Create<PopupOpenEventArgs<CalendarEventInfo>>(this, OnPopupOpen));
                scheduleBuilder.AddAttribute(15, "OnActionComplete", EventCallback.Factory.Create<ActionEventArgs<CalendarEventInfo>>(this, OnActionComplete));
                scheduleBuilder.AddAttribute(16, "OnActionBegin", EventCallback.Factory.Create<ActionEventArgs<CalendarEventInfo>>(this, OnActionBegin));
                scheduleBuilder.AddAttribute(17, "OnDragStop", EventCallback.Factory.Create<DragEventArgs<CalendarEventInfo>>(this, OnDragStop));
                scheduleBuilder.AddAttribute(18, "OnResizeStop", EventCallback.Factory.Create<ResizeEventArgs<CalendarEventInfo>>(this, OnResizeStop));
                scheduleBuilder.AddAttribute(19, "OnEventClick", EventCallback.Factory.Create<EventClickArgs<CalendarEventInfo>>(this, OnEventClick));
                scheduleBuilder.CloseComponent();

                scheduleBuilder.OpenComponent<ScheduleViews>(20);
                scheduleBuilder.AddAttribute(21, "ChildContent", new RenderFragment(viewsBuilder => {
                    viewsBuilder.OpenComponent<ScheduleView>(22);
                    viewsBuilder.AddAttribute(23, "Option", View.Month);
                    viewsBuilder.AddAttribute(24, "DateFormat", "MMM dd, yyyy");
                    // Month cells show each event as its split button; Day and Week show the week cell.
                    viewsBuilder.AddAttribute(56, "EventTemplate", EventTemplate<SchedulerMonthEvent>());
                    viewsBuilder.CloseComponent();

                    viewsBuilder.OpenComponent<ScheduleView>(25);
                    viewsBuilder.AddAttribute(26, "Option", View.Day);
                    viewsBuilder.AddAttribute(27, "ShowWeekend", true);
                    viewsBuilder.AddAttribute(28, "TimeScale-Interval", "15");
                    viewsBuilder.AddAttribute(29, "TimeScale-SlotCount", "2");
                    viewsBuilder.AddAttribute(30, "TimeScale-MajorSlot", "60");
                    viewsBuilder.AddAttribute(31, "Group-EnableCompactView", "false");
                    viewsBuilder.AddAttribute(57, "EventTemplate", EventTemplate<SchedulerWeekEvent>());
                    viewsBuilder.CloseComponent();

                    viewsBuilder.OpenComponent<ScheduleView>(32);
                    viewsBuilder.AddAttribute(33, "Option", View.Week);
                    viewsBuilder.AddAttribute(58, "EventTemplate", EventTemplate<SchedulerWeekEvent>());
                    viewsBuilder.CloseComponent();
                }));
                scheduleBuilder.CloseComponent();
            }));
            // DefaultSchedule stays null until the scheduler has rendered once.
            builder.AddComponentReferenceCapture(34, component => DefaultSchedule = component as SfSchedule<CalendarEventInfo>);
            builder.CloseComponent();

            builder.OpenElement(35, "footer");
            // Wrapping the dialog and the button in Error gives them this Error as a cascading
            // value and places its toast after them.
            builder.OpenComponent<Error>(36);
            builder.AddAttribute(37, "ChildContent", new RenderFragment(errorBuilder => {
                errorBuilder.OpenComponent<CalendarEventEditDialog>(38);
                // A plain delegate, unlike an EventCallback, does not make Blazor re-render this
                // page after OnEventChanged returns.
                errorBuilder.AddAttribute(39, "OnChanged", new Action<CalendarEventsList, CalendarEventsList>(OnEventChanged));
                errorBuilder.AddComponentReferenceCapture(40, component => EventEditDialog = component as CalendarEventEditDialog);
                errorBuilder.CloseComponent();

                errorBuilder.OpenComponent<SfProgressButton>(41);
                errorBuilder.AddAttribute(42, "IsToggle", false);
                errorBuilder.AddAttribute(43, "ContentType", ContentType.TextAndImage);
                // The mouse event is dropped, and AddEventClick gets a new, empty ClickEventArgs.
                errorBuilder.AddAttribute(44, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddEventClick(new ClickEventArgs())));
                errorBuilder.AddAttribute(45, "ChildContent", new RenderFragment(buttonBuilder => {
                    buttonBuilder.OpenComponent<ButtonProgressSettings>(46);
                    buttonBuilder.AddAttribute(47, "Target", "intervalTarget");
                    buttonBuilder.AddAttribute(48, "Content", "Sending...");
                    buttonBuilder.AddAttribute(49, "Indeterminate", false);
                    buttonBuilder.AddAttribute(50, "SpinSettings-Position", "SpinDirection.Left");
                    buttonBuilder.CloseComponent();

                    buttonBuilder.OpenComponent<ButtonImageSettings>(51);
                    buttonBuilder.AddAttribute(52, "Position", ImagePosition.Left);
                    buttonBuilder.AddAttribute(53, "IconCss", "st-icon e-email-next");
                    buttonBuilder.CloseComponent();
                }));
                errorBuilder.AddComponentReferenceCapture(54, component => AddEventButton = component as SfProgressButton);
                errorBuilder.CloseComponent();
            }));
            // ErrorComponent gives the page a handle on the footer Error, for example to call
            // ShowError.
            builder.AddComponentReferenceCapture(55, component => ErrorComponent = component as Error);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
