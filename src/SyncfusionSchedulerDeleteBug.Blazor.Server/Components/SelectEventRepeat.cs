/*
 * Lists "None" and then each of Options as buttons once Open is called, marking the one equal to
 * Value. A click stores the choice, hides the list and reports it through ValueChanged and then
 * OnOptionsChange, in that order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SyncfusionSchedulerDeleteBug.Business.Events;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components {
    /// <summary>
    /// Chooses one of Options or none; renders nothing until Open and closes on a choice.
    /// </summary>
    public class SelectEventRepeat : ComponentBase {
        /// <summary>
        /// Only Open sets this and only a choice clears it; the shown code has no other way to
        /// close the list.
        /// </summary>
        private bool isOpen;

        [Parameter]
        public IEnumerable<EventRepeat> Options { get; set; }

        [Parameter]
        public EventRepeat? Value { get; set; }

        [Parameter]
        public EventCallback<EventRepeat?> ValueChanged { get; set; }

        [Parameter]
        public EventCallback OnOptionsChange { get; set; }

        /// <summary>
        /// Shows the choices.
        /// </summary>
        public void Open() {
            isOpen = true;
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            if (!isOpen) return;
            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", "select-event-repeat");
            // None is offered as a null choice ahead of the options, even when Options is null.
            BuildOption(builder, null, "None");
            if (Options != null)
            {
                foreach (EventRepeat option in Options)
                {
                    BuildOption(builder, option, option.ToFriendlyName());
                }
            }
            builder.CloseElement();
        }

        private void BuildOption(RenderTreeBuilder builder, EventRepeat? option, string label) {
            builder.OpenElement(0, "li");
            builder.OpenElement(1, "button");
            builder.AddAttribute(2, "type", "button");
            // This is a lifted nullable comparison: None is marked when Value is null, and an
            // option is marked when it equals Value.
            builder.AddAttribute(3, "class", option == Value ? "select-event-repeat-option selected" : "select-event-repeat-option");
            // Each lambda captures its own option, so every button reports the entry it shows.
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Choose(option)));
            builder.AddContent(5, label);
            builder.CloseElement();
            builder.CloseElement();
        }

        private async Task Choose(EventRepeat? option) {
            Value = option;
            // The list is closed before the awaits, so it is already gone when the parent
            // re-renders.
            isOpen = false;
            await ValueChanged.InvokeAsync(option);
            await OnOptionsChange.InvokeAsync();
        }
    }
}
