// Stand-in for Syncfusion's Blazor library, which the registry here does not serve.
// A time picker drawn as a plain time input.
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.Calendars {
    /// <summary>
    /// An input of type time bound to Value (DateTime or DateTimeOffset, nullable or not): a new
    /// time keeps Value's date (today when Value is null) and raises ValueChanged. Clearing the
    /// input gives the default value.
    /// </summary>
    public class SfTimePicker<TValue> : ComponentBase {
        [Parameter] public TValue Value { get; set; }
        [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
        [Parameter] public Expression<Func<TValue>> ValueExpression { get; set; }
        [Parameter] public string Placeholder { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        private string Text() {
            object value = Value;
            if (value is DateTime dateTime) {
                return dateTime.ToString("HH:mm", CultureInfo.InvariantCulture);
            }
            if (value is DateTimeOffset offset) {
                return offset.ToString("HH:mm", CultureInfo.InvariantCulture);
            }
            return "";
        }

        private async Task ChangeAsync(ChangeEventArgs args) {
            string text = args.Value as string;
            TValue value = default;
            if (!string.IsNullOrEmpty(text) && TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out TimeSpan time)) {
                object current = Value;
                Type type = Nullable.GetUnderlyingType(typeof(TValue)) ?? typeof(TValue);
                if (type == typeof(DateTimeOffset)) {
                    DateTimeOffset offset = current is DateTimeOffset o ? o : new DateTimeOffset(DateTime.Today);
                    value = (TValue)(object)new DateTimeOffset(offset.DateTime.Date + time, offset.Offset);
                } else if (type == typeof(DateTime)) {
                    DateTime date = current is DateTime d ? d : DateTime.Today;
                    value = (TValue)(object)DateTime.SpecifyKind(date.Date + time, date.Kind);
                }
            }
            Value = value;
            await ValueChanged.InvokeAsync(value);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "time");
            builder.AddAttribute(2, "class", "e-timepicker");
            builder.AddAttribute(3, "placeholder", Placeholder);
            builder.AddAttribute(4, "value", Text());
            builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ChangeAsync));
            builder.CloseElement();
            builder.AddContent(6, ChildContent);
        }
    }

    /// <summary>Popup settings of the time picker; renders nothing.</summary>
    public class TimePickerPopupSettings : ComponentBase {
        [Parameter] public string CssClass { get; set; }
    }

    /// <summary>Time-zone source of the time picker; renders nothing.</summary>
    public class TimePickerTimeZone : ComponentBase {
        [Parameter] public string[] Source { get; set; }
    }
}
