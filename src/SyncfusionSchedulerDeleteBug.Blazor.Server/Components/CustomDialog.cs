/*
 * Renders a modal dialog from three caller-given fragments and reports its visibility changes. The
 * parent owns IsVisible: the close button only raises IsVisibleChanged(false) and then OnClosed,
 * and the dialog goes away once the parent passes false back. After a render that changes
 * visibility, OnAfterRenderAsync raises OnOpen when the dialog is shown. With StorageScope.Session
 * and a StoredName, it also writes "true" or "false" to sessionStorage under that name.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Threading.Tasks;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components {
    /// <summary>
    /// A modal dialog shown while IsVisible; with StorageScope.Session and a StoredName its open
    /// state is kept in sessionStorage.
    /// </summary>
    public class CustomDialog : ComponentBase {
        /// <summary>
        /// Visibility as of the last handled render; it starts false, so a dialog first rendered
        /// hidden triggers nothing.
        /// </summary>
        private bool wasVisible;

        [Inject]
        private IJSRuntime JSRuntime { get; set; }

        [Parameter]
        public bool IsVisible { get; set; }

        [Parameter]
        public EventCallback<bool> IsVisibleChanged { get; set; }

        [Parameter]
        public EventCallback OnClosed { get; set; }

        [Parameter]
        public EventCallback OnOpen { get; set; }

        [Parameter]
        public string CssClass { get; set; }

        [Parameter]
        public StorageScope StorageScope { get; set; }

        [Parameter]
        public string StoredName { get; set; }

        [Parameter]
        public RenderFragment HeaderTemplate { get; set; }

        [Parameter]
        public RenderFragment BodyTemplate { get; set; }

        [Parameter]
        public RenderFragment ActionsTemplate { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // When hidden, nothing is emitted, so any components in the templates are removed
            // along with their state.
            if (!IsVisible) return;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "custom-dialog-backdrop");
            // The backdrop is a sibling covering the viewport beneath the dialog (z-index 1000
            // against 1001). It has no click handler, so a click outside does not close the
            // dialog.
            builder.AddAttribute(21, "style", "position: fixed; inset: 0; background: rgba(0, 0, 0, 0.3); z-index: 1000;");
            builder.CloseElement();
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "custom-dialog " + CssClass);
            builder.AddAttribute(4, "role", "dialog");
            builder.AddAttribute(5, "aria-modal", "true");
            builder.AddAttribute(22, "style", "position: fixed; top: 10%; left: 25%; max-height: 80%; overflow: auto; background: white; padding: 1rem; z-index: 1001;");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "custom-dialog-header");
            builder.AddContent(8, HeaderTemplate);
            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "type", "button");
            builder.AddAttribute(11, "class", "custom-dialog-close");
            builder.AddAttribute(12, "title", "Close");
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
            builder.AddContent(14, "×");
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "custom-dialog-body");
            builder.AddContent(17, BodyTemplate);
            builder.CloseElement();
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "e-footer-content");
            builder.AddContent(20, ActionsTemplate);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// On each change of visibility: OnOpen when shown, then the state is stored.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender) {
            // Only a change passes this check, so a re-render with the same visibility neither
            // raises OnOpen again nor rewrites storage.
            if (IsVisible == wasVisible) return;
            wasVisible = IsVisible;
            // OnOpen runs after the render that showed the dialog, so the dialog's elements are
            // already in the page.
            if (IsVisible) await OnOpen.InvokeAsync();
            if (StorageScope == StorageScope.Session && !string.IsNullOrEmpty(StoredName))
            {
                // Runs after rendering, where JS interop is available, and on hiding as well,
                // which stores "false".
                await JSRuntime.InvokeVoidAsync("sessionStorage.setItem", StoredName, wasVisible ? "true" : "false");
            }
        }

        private async Task Close() {
            // The parent is told first, then OnClosed runs; IsVisible stays true until the parent
            // renders this component again with false.
            await IsVisibleChanged.InvokeAsync(false);
            await OnClosed.InvokeAsync();
        }
    }
}
