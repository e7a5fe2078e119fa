/*
 * Wraps child content in a cascading value of itself and reports failures in a toast. Descendants
 * receive this Error as a cascading parameter and call ShowError, which stores the title, message
 * and code and makes the toast visible. The toast template prints the title, a divider, and the
 * message with the code in brackets. Closing the toast writes false back into ToastVisibility.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Notifications;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Shared {
    public partial class Error : ComponentBase {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// True unless set: while false, neither the content nor the toast is rendered.
        /// </summary>
        [Parameter]
        public bool ErrorHandling { get; set; } = true;

        /// <summary>
        /// Bound to the toast's Visible. ShowError sets it, and it is cleared when the toast
        /// reports that it has hidden.
        /// </summary>
        public bool ToastVisibility { get; set; }
        public string Title { get; set; }
        public string MainContent { get; set; }
        /// <summary>
        /// The code shown after the message, e.g. 404.
        /// </summary>
        public int ErrorCode { get; set; }
        /// <summary>
        /// Set once the toast has rendered, and null before that.
        /// </summary>
        public SfToast ToastObj { get; set; }

        /// <summary>
        /// Fills the toast with the title, the message and its code, then shows it.
        /// </summary>
        public void ShowError(string title, string mainContent, int errorCode) {
            Title = title;
            MainContent = mainContent;
            ErrorCode = errorCode;
            ToastVisibility = true;
            // A re-render is requested here because other components call ShowError, and their
            // events do not refresh this component.
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            if (ErrorHandling) {
                builder.OpenComponent<CascadingValue<Error>>(0);
                builder.AddAttribute(1, "Value", this);
                builder.AddAttribute(2, "ChildContent", ChildContent);
                builder.CloseComponent();

                builder.OpenComponent<SfToast>(3);
                builder.AddAttribute(4, "Visible", ToastVisibility);
                // When the toast hides, VisibleChanged sets ToastVisibility to false, so the next
                // ShowError can turn it on again.
                builder.AddAttribute(5, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => ToastVisibility = value));
                builder.AddAttribute(6, "ShowCloseButton", true);
                builder.AddAttribute(7, "CssClass", "toast");
                builder.AddAttribute(8, "ShowProgressBar", true);
                builder.AddAttribute(9, "ChildContent", new RenderFragment(toastBuilder => {
                    toastBuilder.OpenComponent<ToastTemplates>(10);
                    toastBuilder.AddAttribute(11, "Template", new RenderFragment(templateBuilder => {
                        templateBuilder.OpenElement(12, "span");
                        templateBuilder.AddAttribute(13, "class", "main-title");
                        templateBuilder.AddContent(14, Title);
                        templateBuilder.CloseElement();
                        templateBuilder.OpenElement(15, "span");
                        templateBuilder.AddAttribute(16, "class", "divider");
                        templateBuilder.CloseElement();
                        templateBuilder.OpenElement(17, "span");
                        templateBuilder.AddAttribute(18, "class", "main-content");
                        templateBuilder.AddContent(19, MainContent);
                        templateBuilder.AddContent(20, " (");
                        // ShowError("Load failed", "Not found", 404) shows Load failed, a divider,
                        // then Not found (404).
                        templateBuilder.AddContent(21, ErrorCode);
                        templateBuilder.AddContent(22, ")");
                        templateBuilder.CloseElement();
                    }));
                    toastBuilder.CloseComponent();

                    toastBuilder.OpenComponent<ToastPosition>(23);
                    // The toast appears in the bottom-right corner.
                    toastBuilder.AddAttribute(24, "X", "Right");
                    toastBuilder.AddAttribute(25, "Y", "Bottom");
                    toastBuilder.CloseComponent();
                }));
                builder.AddComponentReferenceCapture(26, component => ToastObj = component as SfToast);
                builder.CloseComponent();
            }
        }
    }
}
