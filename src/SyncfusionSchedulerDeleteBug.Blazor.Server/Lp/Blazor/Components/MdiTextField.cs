/*
 * An input whose text is converted to TValue with BindConverter, in the current culture, on every
 * input event. A successful conversion updates Value and raises ValueChanged; when ValueExpression
 * is set, it also notifies the cascaded EditContext. An element reference captured during
 * rendering backs FocusAsync.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Components;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Lp.Blazor.Components {
    /// <summary>
    /// An input bound to Value, updated on each input event.
    /// </summary>
    public class MdiTextField<TValue> : ComponentBase {
        private ElementReference element;

        [CascadingParameter]
        private EditContext EditContext { get; set; }

        [Parameter]
        public TValue Value { get; set; }

        [Parameter]
        public EventCallback<TValue> ValueChanged { get; set; }

        [Parameter]
        public Expression<Func<TValue>> ValueExpression { get; set; }

        [Parameter]
        public bool IsEnabled { get; set; } = true;

        [Parameter]
        public InputType Type { get; set; }

        [Parameter]
        public int MaxLength { get; set; }

        [Parameter(CaptureUnmatchedValues = true)]
        public Dictionary<string, object> AdditionalAttributes { get; set; }

        /// <summary>
        /// Moves the focus to the input.
        /// </summary>
        public ValueTask FocusAsync() {
            // Relies on the reference captured in BuildRenderTree, which is set once the input has
            // rendered.
            return element.FocusAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "class", "mdi-text-field");
            builder.AddMultipleAttributes(2, AdditionalAttributes);
            builder.AddAttribute(3, "type", Type.ToString().ToLowerInvariant());
            // A MaxLength of zero or less writes no maxlength, so the length is left open.
            if (MaxLength > 0) builder.AddAttribute(4, "maxlength", MaxLength);
            // Blazor leaves out a bool attribute that is false, so disabled appears only when
            // IsEnabled is false.
            builder.AddAttribute(5, "disabled", !IsEnabled);
            builder.AddAttribute(6, "value", BindConverter.FormatValue(Value, CultureInfo.CurrentCulture));
            builder.AddAttribute(7, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInput));
            builder.SetUpdatesAttributeName("value");
            builder.AddElementReferenceCapture(8, reference => element = reference);
            builder.CloseElement();
        }

        private async Task OnInput(ChangeEventArgs e) {
            // Text that does not convert, such as "12a" for an int field, is ignored: Value and
            // the EditContext keep their old state while the browser still shows the typed text.
            if (!BindConverter.TryConvertTo(e.Value, CultureInfo.CurrentCulture, out TValue value)) return;
            Value = value;
            await ValueChanged.InvokeAsync(value);
            if (EditContext != null && ValueExpression != null) EditContext.NotifyFieldChanged(FieldIdentifier.Create(ValueExpression));
        }
    }
}
