/*
 * Lists the messages the cascaded EditContext holds for the field that For points at, each as a
 * div.validation-message. It re-renders whenever that context's validation state changes. It keeps
 * one subscription, to the context last seen in OnParametersSet, and Dispose removes it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Linq.Expressions;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components {
    /// <summary>
    /// Shows the enclosing EditForm's validation messages for the field For.
    /// </summary>
    public class MdiValidationMessage<TValue> : ComponentBase, IDisposable {
        private EditContext subscribedContext;

        [CascadingParameter]
        private EditContext EditContext { get; set; }

        [Parameter]
        public Expression<Func<TValue>> For { get; set; }

        protected override void OnParametersSet() {
            // When the context is replaced or removed, the old handler is dropped first, so an
            // earlier context never keeps calling this component and no context is subscribed
            // twice.
            if (EditContext != subscribedContext)
            {
                Dispose();
                subscribedContext = EditContext;
                if (subscribedContext != null) subscribedContext.OnValidationStateChanged += ValidationStateChanged;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // Outside an EditForm, or without For, there is no field to look up, so nothing
            // renders.
            if (EditContext == null || For == null) return;
            foreach (string message in EditContext.GetValidationMessages(FieldIdentifier.Create(For)))
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "validation-message");
                builder.AddContent(2, message);
                builder.CloseElement();
            }
        }

        private void ValidationStateChanged(object sender, ValidationStateChangedEventArgs e) {
            StateHasChanged();
        }

        public void Dispose() {
            if (subscribedContext != null) subscribedContext.OnValidationStateChanged -= ValidationStateChanged;
            subscribedContext = null;
        }
    }
}
