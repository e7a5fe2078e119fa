/*
 * Renders the quick-info panel for one calendar event: a header div, then a content div that also
 * holds an optional footer of action buttons. Header and body can be replaced through templates
 * that receive Event; otherwise SchedulerQuickInfoHeader and SchedulerWeekEvent render it. Footer
 * buttons follow two kinds of test: details and close need only a bound callback, status and the
 * delete pair only Event's permission methods, and edit needs both. SchedulerMonthEvent uses it
 * with footer and content turned off, so only the header shows there.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Schedule;
using Syncfusion.Blazor;
using SyncfusionSchedulerDeleteBug.Business.Events;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components.Scheduler {
    public partial class SchedulerQuickInfoContent : ComponentBase {
        /// <summary>
        /// The same Event is handed to every template, to each default child and to the permission
        /// checks, and it is not null-checked here.
        /// </summary>
        [Parameter]
        public IHoldCalendarEventInfo Event { get; set; }

        /// <summary>
        /// Called with Event during each render; when it is null, the default
        /// SchedulerQuickInfoHeader is used instead.
        /// </summary>
        [Parameter] public RenderFragment<IHoldCalendarEventInfo> HeaderContent { get; set; }
        /// <summary>
        /// Both flags default to true, so a caller hides content or footer only by passing false
        /// explicitly.
        /// </summary>
        [Parameter] public bool ShowContent { get; set; } = true;
        [Parameter] public RenderFragment<IHoldCalendarEventInfo> ContentTemplate { get; set; }
        [Parameter] public bool ShowFooter { get; set; } = true;
        /// <summary>
        /// Rendered first inside the footer, ahead of every built-in button, and only while
        /// ShowFooter is true.
        /// </summary>
        [Parameter] public RenderFragment<IHoldCalendarEventInfo> AdditionalButtons { get; set; }
        [Parameter] public EventCallback OnEditClicked { get; set; }
        /// <summary>
        /// Unlike edit, details and close, the status, delete and request-delete buttons are shown
        /// by Event's permissions alone, whether or not these callbacks have a handler.
        /// </summary>
        [Parameter] public EventCallback OnModifyStatus { get; set; }
        [Parameter] public EventCallback OnDeleteClicked { get; set; }
        [Parameter] public EventCallback OnRequestDeleteClicked { get; set; }
        [Parameter] public EventCallback OnMoreDetailsClicked { get; set; }
        [Parameter] public EventCallback OnCloseClicked { get; set; }

        /// <summary>
        /// Renders a header, then optional content and an optional footer of action buttons, each
        /// gated by its own condition.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // The header wrapper is always emitted, with a 5px gap below it.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "quick-info-header");
            builder.AddAttribute(2, "style", "margin-bottom: 5px;");
            // A custom HeaderContent replaces the default header built from Event.
            if (HeaderContent != null)
            {
                builder.AddContent(3, HeaderContent(Event));
            }else
            {
                builder.OpenComponent<SchedulerQuickInfoHeader>(4);
                builder.AddAttribute(5, "Event", Event);
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "quickinfo-content");
            // With ShowContent false the content div is still emitted, but empty.
            if (ShowContent)
            {
                if (ContentTemplate != null)
                {
                    // ContentTemplate is consulted only while ShowContent is true; the default
                    // SchedulerWeekEvent renders nothing for a null Event.
                    builder.AddContent(8, ContentTemplate(Event));
                }else
                {
                    builder.OpenComponent<SchedulerWeekEvent>(9);
                    builder.AddAttribute(10, "Event", Event);
                    builder.CloseComponent();
                }
            }
            // The footer sits inside the quickinfo-content div, after the content, so turning
            // content off still leaves the buttons in place.
            if (ShowFooter)
            {
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "quickinfo-footer");
                // Buttons appear in a fixed order: additional ones, edit, status, delete or
                // request deletion, details, close.
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "quick-info-window");
                if (AdditionalButtons != null)
                {
                    // AdditionalButtons receives Event, so extra buttons can base their own tests
                    // on it.
                    builder.AddContent(15, AdditionalButtons(Event));
                }
                // Edit appears only when a handler is bound and the event allows editing, so both
                // conditions are needed.
                if (OnEditClicked.HasDelegate
                && Event.AllowsEditing()
                )
                {
                    // Each button carries its own constant sequence numbers, so showing or hiding
                    // one does not disturb how the others are diffed.
                    builder.OpenElement(16, "button");
                    builder.AddAttribute(17, "type", "button");
                    builder.AddAttribute(18, "class", "e-event-details e-control e-btn e-lib");
                    builder.AddAttribute(19, "title", "Edit");
                    builder.AddAttribute(20, "onclick", OnEditClicked);
                    builder.OpenElement(21, "span");
                    builder.AddAttribute(22, "class", "e-event-details e-icons");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                // Status, delete and request-delete call methods on Event, so Event must be
                // non-null whenever the footer is shown.
                if (Event.AllowModifyStatus())
                {
                    builder.OpenElement(23, "button");
                    builder.AddAttribute(24, "type", "button");
                    builder.AddAttribute(25, "class", "e-event-details e-control e-btn e-lib");
                    builder.AddAttribute(26, "title", "Modifier le status");
                    builder.AddAttribute(27, "onclick", OnModifyStatus);
                    builder.OpenElement(28, "span");
                    builder.AddAttribute(29, "class", "e-event-details e-icons");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                // Direct delete takes priority; a deletion request is offered only when direct
                // delete is not allowed.
                if (Event.AllowDelete())
                {
                    builder.OpenElement(30, "button");
                    builder.AddAttribute(31, "type", "button");
                    builder.AddAttribute(32, "class", "e-event-delete e-control e-btn e-lib");
                    builder.AddAttribute(33, "title", "Effacer");
                    builder.AddAttribute(34, "onclick", OnDeleteClicked);
                    builder.OpenElement(35, "span");
                    builder.AddAttribute(36, "class", "e-event-delete e-icons");
                    builder.CloseElement();
                    builder.CloseElement();
                }else if (Event.AllowRequestDelete())
                {
                    builder.OpenElement(37, "button");
                    builder.AddAttribute(38, "type", "button");
                    builder.AddAttribute(39, "class", "e-event-delete e-control e-btn e-lib");
                    builder.AddAttribute(40, "title", "Request deletion");
                    builder.AddAttribute(41, "onclick", OnRequestDeleteClicked);
                    builder.OpenElement(42, "span");
                    builder.AddAttribute(43, "class", "e-event-delete e-icons");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                // Details and close appear only when their callbacks have handlers bound.
                if (OnMoreDetailsClicked.HasDelegate)
                {
                    builder.OpenElement(44, "button");
                    builder.AddAttribute(45, "id", "event-details-button");
                    builder.AddAttribute(46, "type", "button");
                    builder.AddAttribute(47, "class", "e-event-details e-control e-btn e-lib");
                    builder.AddAttribute(48, "title", "Détails");
                    builder.AddAttribute(49, "onclick", OnMoreDetailsClicked);
                    // The details button uses an i element with class iconduration as its icon,
                    // where the others use a span, and it carries the fixed id
                    // event-details-button.
                    builder.OpenElement(50, "i");
                    builder.AddAttribute(51, "class", "iconduration");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                if (OnCloseClicked.HasDelegate)
                {
                    builder.OpenElement(52, "button");
                    builder.AddAttribute(53, "type", "button");
                    builder.AddAttribute(54, "class", "e-close e-control e-btn e-lib");
                    builder.AddAttribute(55, "title", "Fermer");
                    builder.AddAttribute(56, "onclick", OnCloseClicked);
                    builder.OpenElement(57, "span");
                    builder.AddAttribute(58, "class", "e-close e-icons");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                // Closes the quick-info-window div, then the footer div.
                builder.CloseElement();
                builder.CloseElement();
            }
            // Closes the quickinfo-content div, which wraps both the content and the footer.
            builder.CloseElement();
        }
    }
}
