/*
 * Edits a date-and-time value through a date input and a time input, both rendered from Current.
 * Each change builds a local date and time; SetValue then attaches the current offset, stores the
 * result as Value and raises ValueChanged. Inside an EditForm with ValueExpression set, it also
 * tells the EditContext the field changed. DateAttributes and unmatched parameters go on the date
 * input, and TimeAttributes on the time input.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Lp.Blazor.Components {
    /// <summary>
    /// Date and time inputs for a DateTimeOffset? value, keeping its offset (zero when null);
    /// clearing the date gives null. Extra attributes (id, name) go on the date input.
    /// </summary>
    public class MdiDateTimePicker<TValue> : ComponentBase {
        [CascadingParameter]
        private EditContext EditContext { get; set; }

        [Parameter]
        public TValue Value { get; set; }

        [Parameter]
        public EventCallback<TValue> ValueChanged { get; set; }

        [Parameter]
        public Expression<Func<TValue>> ValueExpression { get; set; }

        [Parameter]
        public bool ReadOnly { get; set; }

        [Parameter]
        public string DateFormat { get; set; }

        [Parameter]
        public DateTime PageDate { get; set; }

        [Parameter]
        public Dictionary<string, object> TimeAttributes { get; set; }

        [Parameter]
        public Dictionary<string, object> DateAttributes { get; set; }

        [Parameter]
        public string FirstLabelSelectorCssClass { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter(CaptureUnmatchedValues = true)]
        public Dictionary<string, object> AdditionalAttributes { get; set; }

        /// <summary>
        /// Works when TValue is DateTimeOffset or DateTimeOffset?; for any other type this is null
        /// and both inputs show empty.
        /// </summary>
        private DateTimeOffset? Current => (object)Value as DateTimeOffset?;

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", ("mdi-date-time-picker " + FirstLabelSelectorCssClass).Trim());
            builder.OpenElement(2, "input");
            builder.AddMultipleAttributes(3, DateAttributes);
            builder.AddMultipleAttributes(4, AdditionalAttributes);
            builder.AddAttribute(5, "type", "date");
            builder.AddAttribute(6, "data-format", DateFormat);
            builder.AddAttribute(7, "data-page-date", PageDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            builder.AddAttribute(8, "readonly", ReadOnly);
            // The date input takes yyyy-MM-dd and the time input HH:mm, both in invariant culture
            // and in the value's own offset, with no conversion.
            builder.AddAttribute(9, "value", Current?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, DateChanged));
            // Marks value as the attribute onchange updates, so the renderer's diff matches what
            // the browser already shows.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.OpenElement(11, "input");
            builder.AddMultipleAttributes(12, TimeAttributes);
            builder.AddAttribute(13, "type", "time");
            builder.AddAttribute(14, "readonly", ReadOnly);
            builder.AddAttribute(15, "value", Current?.ToString("HH:mm", CultureInfo.InvariantCulture));
            builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, TimeChanged));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddContent(17, ChildContent);
            builder.CloseElement();
        }

        private Task DateChanged(ChangeEventArgs e) {
            // An emptied date input sends an empty string, which fails to parse, so Value becomes
            // null.
            if (!DateTime.TryParse(e.Value as string, CultureInfo.InvariantCulture, out DateTime date)) return SetValue(null);
            // The new day keeps the old time of day, so 09:30 moved to another date stays 09:30;
            // with no prior value the time starts at 00:00.
            return SetValue(date.Date + (Current?.TimeOfDay ?? TimeSpan.Zero));
        }

        private Task TimeChanged(ChangeEventArgs e) {
            // A failed parse leaves time at zero, so an empty or unreadable time gives midnight on
            // the chosen day.
            TimeSpan.TryParse(e.Value as string, CultureInfo.InvariantCulture, out TimeSpan time);
            // The day comes from the current value, else from PageDate's date, else from
            // DateTime.Today when PageDate is unset.
            DateTime date = Current?.Date ?? (PageDate == default ? DateTime.Today : PageDate.Date);
            return SetValue(date + time);
        }

        private async Task SetValue(DateTime? local) {
            DateTimeOffset? changed = null;
            // The offset is carried over from the previous value, not taken from the browser: a
            // value at +02:00 stays at +02:00, and a first value gets +00:00.
            if (local.HasValue) changed = new DateTimeOffset(local.Value, Current?.Offset ?? TimeSpan.Zero);
            Value = changed.HasValue ? (TValue)(object)changed.Value : default;
            await ValueChanged.InvokeAsync(Value);
            if (EditContext != null && ValueExpression != null) EditContext.NotifyFieldChanged(FieldIdentifier.Create(ValueExpression));
        }
    }
}
