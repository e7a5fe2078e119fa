// Stand-in for Syncfusion's Blazor library, which the registry here does not serve.
// A toast shown while Visible.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.Notifications {
    /// <summary>
    /// While Visible: a div of class "e-toast" holding the child content (its ToastTemplates draws
    /// the template there), a close button raising VisibleChanged(false) and a progress bar.
    /// </summary>
    public class SfToast : ComponentBase {
        [Parameter] public bool Visible { get; set; }
        [Parameter] public EventCallback<bool> VisibleChanged { get; set; }
        [Parameter] public bool ShowCloseButton { get; set; }
        [Parameter] public string CssClass { get; set; }
        [Parameter] public bool ShowProgressBar { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        private async Task CloseAsync() {
            Visible = false;
            await VisibleChanged.InvokeAsync(false);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            if (!Visible) {
                return;
            }
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "e-toast " + CssClass);
            builder.AddAttribute(2, "role", "alert");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "e-toast-message");
            builder.AddContent(5, ChildContent);
            builder.CloseElement();
            if (ShowCloseButton) {
                builder.OpenElement(6, "button");
                builder.AddAttribute(7, "type", "button");
                builder.AddAttribute(8, "class", "e-toast-close-icon");
                builder.AddAttribute(9, "title", "Close");
                builder.AddAttribute(10, "onclick", EventCallback.Factory.Create(this, CloseAsync));
                builder.AddContent(11, "×");
                builder.CloseElement();
            }
            if (ShowProgressBar) {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "e-toast-progress");
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }

    /// <summary>The toast's template, drawn where the toast places its child content.</summary>
    public class ToastTemplates : ComponentBase {
        [Parameter] public RenderFragment Template { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.AddContent(0, Template);
        }
    }

    /// <summary>The toast's corner; renders nothing.</summary>
    public class ToastPosition : ComponentBase {
        [Parameter] public string X { get; set; }
        [Parameter] public string Y { get; set; }
    }
}
