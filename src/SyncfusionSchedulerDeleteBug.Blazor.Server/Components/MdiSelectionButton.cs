/*
 * A button that flips a bound bool on each click and shows the image and label for the current
 * value. The new value is kept locally and also reported through ValueChanged, so the button works
 * whether or not the parent binds it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components {
    /// <summary>
    /// A toggle button for a bool: YesImage and OnLabel when on, NoImage and OffLabel when off.
    /// </summary>
    public class MdiSelectionButton : ComponentBase {
        [Parameter]
        public string YesImage { get; set; }

        [Parameter]
        public string NoImage { get; set; }

        [Parameter]
        public bool Value { get; set; }

        [Parameter]
        public EventCallback<bool> ValueChanged { get; set; }

        [Parameter]
        public string OnLabel { get; set; }

        [Parameter]
        public string OffLabel { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", "mdi-selection-button");
            // aria-pressed mirrors Value so assistive tools read the button as a toggle.
            builder.AddAttribute(3, "aria-pressed", Value ? "true" : "false");
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Toggle));
            builder.OpenElement(5, "img");
            builder.AddAttribute(6, "src", Value ? YesImage : NoImage);
            // The label span carries the text, so the image gets an empty alt.
            builder.AddAttribute(7, "alt", "");
            builder.CloseElement();
            builder.OpenElement(8, "span");
            builder.AddContent(9, Value ? OnLabel : OffLabel);
            builder.CloseElement();
            builder.CloseElement();
        }

        private async Task Toggle() {
            // Value is set before the callback, so this component re-renders in its new state even
            // if the parent does not pass the value back.
            Value = !Value;
            await ValueChanged.InvokeAsync(Value);
        }
    }
}
