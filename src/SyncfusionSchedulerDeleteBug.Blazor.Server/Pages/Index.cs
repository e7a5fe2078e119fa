/*
 * Renders the start page. It has a style block, a centred Syncfusion time picker two-way bound to
 * DefaultTimeValue with a time-zone child fed by GroupData, and a footer where an Error component
 * wraps a progress button that runs LoginClick. The captured button and Error references can be
 * used only after the first render.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Buttons;
using Syncfusion.Blazor.Calendars;
using Syncfusion.Blazor.Navigations;
using Syncfusion.Blazor.SplitButtons;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Components.Scheduler;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Shared;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Pages {
    [Route("/")]
    public partial class Index : ComponentBase {
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // This raw markup is inserted as it is. It colours .default-btn and styles the second
            // footer button inside .custom-popup in red. The edit dialog's submit button carries
            // default-btn, and the rules apply only while this page is rendered.
            builder.AddMarkupContent(0, @"<style>
    .default-btn {
        background-color: #5591D4;
        color: white;
    }

    .custom-popup {
        width: 50%;
    }

        .custom-popup .e-footer-content button:nth-child(2) {
            background-color: rgb(230, 64, 63);
            border-color: rgb(190, 17, 15);
            color: white;
        }
</style>");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "style", "width: 100%; margin: auto");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "id", "target");
            builder.AddAttribute(5, "class", "time");
            builder.AddAttribute(6, "align", "center");
            // Value, ValueChanged and ValueExpression together are what @bind-Value produces. The
            // expression lets the picker name DefaultTimeValue as its field for validation.
            builder.OpenComponent<SfTimePicker<DateTime?>>(7);
            builder.AddAttribute(8, "Value", DefaultTimeValue);
            builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => DefaultTimeValue = value));
            builder.AddAttribute(10, "ValueExpression", (System.Linq.Expressions.Expression<Func<DateTime?>>)(() => DefaultTimeValue));
            builder.AddAttribute(11, "Placeholder", "Select a Time");
            builder.AddAttribute(12, "ChildContent", new RenderFragment(pickerBuilder => {
                pickerBuilder.OpenComponent<TimePickerPopupSettings>(13);
                // The time-popup class on the popup lets styles target the drop-down separately
                // from the input.
                pickerBuilder.AddAttribute(14, "CssClass", "time-popup");
                pickerBuilder.CloseComponent();

                pickerBuilder.OpenComponent<TimePickerTimeZone>(15);
                pickerBuilder.AddAttribute(16, "Source", GroupData);
                pickerBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(17, "footer");
            builder.OpenComponent<Error>(18);
            builder.AddAttribute(19, "ChildContent", new RenderFragment(errorBuilder => {
                errorBuilder.OpenComponent<SfProgressButton>(20);
                errorBuilder.AddAttribute(21, "IsToggle", false);
                errorBuilder.AddAttribute(22, "ContentType", ContentType.TextAndImage);
                // LoginClick receives the MouseEventArgs of the click.
                errorBuilder.AddAttribute(23, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, LoginClick));
                errorBuilder.AddAttribute(24, "ChildContent", new RenderFragment(buttonBuilder => {
                    buttonBuilder.OpenComponent<ButtonProgressSettings>(25);
                    buttonBuilder.AddAttribute(26, "Target", "intervalTarget");
                    buttonBuilder.AddAttribute(27, "Content", "Sending...");
                    buttonBuilder.AddAttribute(28, "Indeterminate", false);
                    buttonBuilder.AddAttribute(29, "SpinSettings-Position", "SpinDirection.Left");
                    buttonBuilder.CloseComponent();

                    buttonBuilder.OpenComponent<ButtonImageSettings>(30);
                    buttonBuilder.AddAttribute(31, "Position", ImagePosition.Left);
                    buttonBuilder.AddAttribute(32, "IconCss", "st-icon e-email-next");
                    buttonBuilder.CloseComponent();
                }));
                // LoginButton stays null until the button has rendered.
                errorBuilder.AddComponentReferenceCapture(33, component => LoginButton = component as SfProgressButton);
                errorBuilder.CloseComponent();
            }));
            // ErrorComponent refers to the footer Error, whose cascaded value reaches only the
            // button inside it.
            builder.AddComponentReferenceCapture(34, component => ErrorComponent = component as Error);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
