// Stand-in for Syncfusion's Blazor library, which the registry here does not serve.
// A plain scheduler: a header bar and one row per day of the shown period, with buttons for the
// gestures a real scheduler offers by mouse. It never changes its DataSource itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.Schedule {
    public enum View { Day, Week, Month }

    public enum PopupType { Editor, QuickInfo }

    public enum ActionType { EventCreate, EventChange, EventRemove }

    /// <summary>
    /// In this stub this is a plain object handed in through SfSchedule's EventSettings parameter,
    /// whereas Syncfusion's ScheduleEventSettings is a child component declared inside SfSchedule.
    /// </summary>
    public class ScheduleEventSettings<TValue> {
        public IEnumerable<TValue> DataSource { get; set; }
    }

    public class PopupOpenEventArgs<T> {
        public bool Cancel { get; set; }
        public PopupType Type { get; set; }
        public T Data { get; set; }
    }

    public class EventClickArgs<T> {
        public T Event { get; set; }
        public bool Cancel { get; set; }
    }

    public class ActionEventArgs<T> {
        public ActionType ActionType { get; set; }
        public bool Cancel { get; set; }
        public List<T> AddedRecords { get; set; }
        public List<T> ChangedRecords { get; set; }
        public List<T> DeletedRecords { get; set; }
    }

    public class DragEventArgs<T> {
        public T Data { get; set; }
        public bool Cancel { get; set; }
    }

    public class ResizeEventArgs<T> {
        public T Data { get; set; }
        public bool Cancel { get; set; }
    }

    /// <summary>What a ScheduleView registers with (the enclosing SfSchedule).</summary>
    internal interface IScheduleViewHost {
        void AddView(ScheduleView view);
    }

    /// <summary>The scheduler's callbacks; registers itself with the enclosing SfSchedule.</summary>
    public class ScheduleEvents<TValue> : ComponentBase {
        [CascadingParameter] private SfSchedule<TValue> Schedule { get; set; }

        [Parameter] public EventCallback<PopupOpenEventArgs<TValue>> OnPopupOpen { get; set; }
        [Parameter] public EventCallback<ActionEventArgs<TValue>> OnActionBegin { get; set; }
        [Parameter] public EventCallback<ActionEventArgs<TValue>> OnActionComplete { get; set; }
        [Parameter] public EventCallback<DragEventArgs<TValue>> OnDragStop { get; set; }
        [Parameter] public EventCallback<ResizeEventArgs<TValue>> OnResizeStop { get; set; }
        [Parameter] public EventCallback<EventClickArgs<TValue>> OnEventClick { get; set; }

        protected override void OnInitialized() {
            if (Schedule != null) {
                Schedule.Events = this;
            }
        }
    }

    public class ScheduleViews : ComponentBase {
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.AddContent(0, ChildContent);
        }
    }

    /// <summary>One view of the scheduler; registers itself with it and renders nothing.</summary>
    public class ScheduleView : ComponentBase {
        [CascadingParameter] private IScheduleViewHost Host { get; set; }

        [Parameter] public View Option { get; set; }
        [Parameter] public string DateFormat { get; set; }
        [Parameter] public bool ShowWeekend { get; set; } = true;
        [Parameter] public RenderFragment<object> EventTemplate { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object> UnmatchedValues { get; set; }

        protected override void OnInitialized() {
            Host?.AddView(this);
        }
    }

    /// <summary>
    /// Reads each item's Id, Subject, StartTime and EndTime by name (DateTime or DateTimeOffset,
    /// nullable or not; a DateTimeOffset is placed by its own wall-clock DateTime). The first
    /// declared view is the starting view (Week when none is declared).
    /// </summary>
    public class SfSchedule<TValue> : ComponentBase, IScheduleViewHost {
        private readonly List<ScheduleView> _views = new List<ScheduleView>();
        private ScheduleView _view;

        [Parameter] public string Height { get; set; }
        /// <summary>
        /// This stub accepts ShowQuickInfo and EnableLazyRendering but never reads them.
        /// </summary>
        [Parameter] public bool ShowQuickInfo { get; set; } = true;
        [Parameter] public bool EnableLazyRendering { get; set; }
        [Parameter] public bool ShowHeaderBar { get; set; } = true;
        [Parameter] public bool AllowDragAndDrop { get; set; } = true;
        [Parameter] public ScheduleEventSettings<TValue> EventSettings { get; set; }
        [Parameter] public DateTime SelectedDate { get; set; } = DateTime.Today;
        [Parameter] public EventCallback<DateTime> SelectedDateChanged { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object> UnmatchedValues { get; set; }

        internal ScheduleEvents<TValue> Events { get; set; }

        void IScheduleViewHost.AddView(ScheduleView view) {
            _views.Add(view);
            _view ??= view;
            StateHasChanged();
        }

        /// <summary>Redraws the events from the DataSource.</summary>
        public Task RefreshEventsAsync() {
            return InvokeAsync(StateHasChanged);
        }

        private View CurrentView => _view?.Option ?? View.Week;

        private static DateTime Day(DateTime value) => DateTime.SpecifyKind(value.Date, DateTimeKind.Unspecified);

        private List<DateTime> PeriodDays() {
            DateTime date = Day(SelectedDate);
            DateTime first = CurrentView == View.Month ? new DateTime(date.Year, date.Month, 1)
                : CurrentView == View.Week ? date.AddDays(-(int)date.DayOfWeek) : date;
            int count = CurrentView == View.Month ? DateTime.DaysInMonth(date.Year, date.Month)
                : CurrentView == View.Week ? 7 : 1;
            return Enumerable.Range(0, count).Select(i => first.AddDays(i)).ToList();
        }

        private async Task NavigateAsync(int step) {
            DateTime date = Day(SelectedDate);
            SelectedDate = step == 0 ? Day(DateTime.Today)
                : CurrentView == View.Month ? date.AddMonths(step)
                : date.AddDays(CurrentView == View.Week ? 7 * step : step);
            await SelectedDateChanged.InvokeAsync(SelectedDate);
        }

        private static PropertyInfo Property(object item, string name) =>
            item?.GetType().GetProperties().FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);

        private static object Read(object item, string name) => Property(item, name)?.GetValue(item);

        private static DateTime? Time(object item, string name) {
            object value = Read(item, name);
            return value is DateTimeOffset offset ? offset.DateTime : value is DateTime date ? date : null;
        }

        /// <summary>Moves a DateTime or DateTimeOffset property by delta (its offset kept).</summary>
        private static void Shift(object item, string name, TimeSpan delta) {
            PropertyInfo property = Property(item, name);
            object value = property?.GetValue(item);
            if (property == null || !property.CanWrite) {
                return;
            }
            if (value is DateTimeOffset offset) {
                property.SetValue(item, offset + delta);
            } else if (value is DateTime date) {
                property.SetValue(item, date + delta);
            }
        }

        /// <summary>Sets a DateTime property, or a DateTimeOffset one at offset zero.</summary>
        private static void Set(object item, string name, DateTime value) {
            PropertyInfo property = Property(item, name);
            if (property == null || !property.CanWrite) {
                return;
            }
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (type == typeof(DateTimeOffset)) {
                property.SetValue(item, new DateTimeOffset(value, TimeSpan.Zero));
            } else if (type == typeof(DateTime)) {
                property.SetValue(item, value);
            }
        }

        private static readonly MethodInfo CloneMethod =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        private static TValue Copy(TValue item) => (TValue)CloneMethod.Invoke(item, null);

        private TimeSpan Step => CurrentView == View.Month ? TimeSpan.FromDays(1) : TimeSpan.FromHours(1);

        /// <summary>
        /// The "+" button always raises OnPopupOpen as an Editor popup, whatever ShowQuickInfo
        /// says. Cancel is never read because no editor is drawn. Syncfusion's scheduler opens its
        /// quick popup on a single cell click and shows the editor unless Cancel is set.
        /// </summary>
        private async Task CellAsync(DateTime day) {
            TValue data = default;
            try {
                data = (TValue)Activator.CreateInstance(typeof(TValue));
                Set(data, "StartTime", day);
                Set(data, "EndTime", day.AddDays(1));
            } catch (MissingMethodException) {
            }
            if (Events != null) {
                await Events.OnPopupOpen.InvokeAsync(new PopupOpenEventArgs<TValue> { Type = PopupType.Editor, Data = data });
            }
        }

        /// <summary>
        /// This stub never reads Cancel and shows no quick popup after the click, whereas
        /// Syncfusion's scheduler shows its quick info popup unless the handler cancels it.
        /// </summary>
        private async Task ClickAsync(TValue item) {
            if (Events != null) {
                await Events.OnEventClick.InvokeAsync(new EventClickArgs<TValue> { Event = item });
            }
        }

        private ActionEventArgs<TValue> RemoveArgs(TValue item) => new ActionEventArgs<TValue> {
            ActionType = ActionType.EventRemove,
            AddedRecords = new List<TValue>(),
            ChangedRecords = new List<TValue>(),
            DeletedRecords = new List<TValue> { item },
        };

        /// <summary>
        /// This stub only raises the two callbacks and removes nothing. Syncfusion's scheduler
        /// removes the event from its local data itself unless OnActionBegin cancels.
        /// </summary>
        private async Task DeleteAsync(TValue item) {
            if (Events == null) {
                return;
            }
            ActionEventArgs<TValue> args = RemoveArgs(item);
            await Events.OnActionBegin.InvokeAsync(args);
            if (!args.Cancel) {
                await Events.OnActionComplete.InvokeAsync(RemoveArgs(item));
            }
        }

        /// <summary>
        /// The moved copy only goes to OnDragStop, and Cancel is ignored. Syncfusion's scheduler,
        /// when the drop is not cancelled, updates the event and raises OnActionBegin and
        /// OnActionComplete with EventChange.
        /// </summary>
        private async Task MoveAsync(TValue item, int direction) {
            TValue data = Copy(item);
            Shift(data, "StartTime", Step * direction);
            Shift(data, "EndTime", Step * direction);
            if (Events != null) {
                await Events.OnDragStop.InvokeAsync(new DragEventArgs<TValue> { Data = data });
            }
        }

        /// <summary>
        /// As with moving, only OnResizeStop is raised and no EventChange action follows, unlike
        /// Syncfusion's scheduler.
        /// </summary>
        private async Task LongerAsync(TValue item) {
            TValue data = Copy(item);
            Shift(data, "EndTime", Step);
            if (Events != null) {
                await Events.OnResizeStop.InvokeAsync(new ResizeEventArgs<TValue> { Data = data });
            }
        }

        private static void Button(RenderTreeBuilder builder, string css, string title, string text, EventCallback onclick) {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", css);
            builder.AddAttribute(3, "title", title);
            builder.AddAttribute(4, "onclick", onclick);
            builder.AddContent(5, text);
            builder.CloseElement();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            CultureInfo culture = CultureInfo.InvariantCulture;
            builder.OpenComponent<CascadingValue<SfSchedule<TValue>>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "IsFixed", true);
            builder.AddAttribute(3, "ChildContent", ChildContent);
            builder.CloseComponent();

            List<DateTime> days = PeriodDays();
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "e-schedule");
            builder.AddAttribute(6, "style", string.IsNullOrEmpty(Height) ? null : "height: " + Height + "; overflow: auto");
            if (ShowHeaderBar) {
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "e-schedule-toolbar");
                builder.OpenRegion(9);
                Button(builder, "e-prev", "Previous", "‹", EventCallback.Factory.Create(this, () => NavigateAsync(-1)));
                builder.CloseRegion();
                builder.OpenRegion(10);
                Button(builder, "e-today", "Today", "Today", EventCallback.Factory.Create(this, () => NavigateAsync(0)));
                builder.CloseRegion();
                builder.OpenRegion(11);
                Button(builder, "e-next", "Next", "›", EventCallback.Factory.Create(this, () => NavigateAsync(1)));
                builder.CloseRegion();
                string format = _view?.DateFormat ?? "MMM dd, yyyy";
                builder.OpenElement(12, "span");
                builder.AddAttribute(13, "class", "e-date-range");
                builder.AddContent(14, days[0].ToString(format, culture)
                    + (days.Count > 1 ? " - " + days[days.Count - 1].ToString(format, culture) : ""));
                builder.CloseElement();
                foreach (ScheduleView view in _views) {
                    builder.OpenRegion(15);
                    Button(builder, view == _view ? "e-view-button e-active-view" : "e-view-button", view.Option.ToString(),
                        view.Option.ToString(), EventCallback.Factory.Create(this, () => _view = view));
                    builder.CloseRegion();
                }
                builder.CloseElement();
            }

            ILookup<DateTime, TValue> items = (EventSettings?.DataSource ?? Enumerable.Empty<TValue>())
                .Where(item => item != null && Time(item, "StartTime") != null)
                .OrderBy(item => Time(item, "StartTime"))
                .ToLookup(item => Time(item, "StartTime").Value.Date);
            foreach (DateTime day in days) {
                if (_view != null && !_view.ShowWeekend && (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)) {
                    continue;
                }
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "e-day-row");
                builder.AddAttribute(18, "data-date", day.ToString("yyyy-MM-dd", culture));
                builder.OpenElement(19, "span");
                builder.AddAttribute(20, "class", "e-date-header");
                builder.AddContent(21, day.ToString("ddd MMM dd, yyyy", culture));
                builder.CloseElement();
                builder.OpenRegion(22);
                Button(builder, "e-work-cells", "New event", "+", EventCallback.Factory.Create(this, () => CellAsync(day)));
                builder.CloseRegion();
                foreach (TValue item in items[day]) {
                    builder.OpenElement(23, "div");
                    builder.AddAttribute(24, "class", "e-appointment");
                    builder.AddAttribute(25, "data-id", Read(item, "Id")?.ToString());
                    builder.OpenElement(26, "div");
                    builder.AddAttribute(27, "class", "e-appointment-details");
                    builder.AddAttribute(28, "onclick", EventCallback.Factory.Create(this, () => ClickAsync(item)));
                    if (_view?.EventTemplate != null) {
                        builder.AddContent(29, _view.EventTemplate(item));
                    } else {
                        builder.AddContent(30, Time(item, "StartTime")?.ToString("HH:mm", culture) + " - "
                            + Time(item, "EndTime")?.ToString("HH:mm", culture) + " " + Read(item, "Subject"));
                    }
                    builder.CloseElement();
                    builder.OpenRegion(31);
                    Button(builder, "e-event-delete", "Delete", "Delete", EventCallback.Factory.Create(this, () => DeleteAsync(item)));
                    builder.CloseRegion();
                    // In this stub the resize button is also gated by AllowDragAndDrop, whereas
                    // Syncfusion's scheduler controls resizing with its own AllowResizing flag.
                    if (AllowDragAndDrop) {
                        builder.OpenRegion(32);
                        Button(builder, "e-move-earlier", "Move earlier", "◀", EventCallback.Factory.Create(this, () => MoveAsync(item, -1)));
                        builder.CloseRegion();
                        builder.OpenRegion(33);
                        Button(builder, "e-move-later", "Move later", "▶", EventCallback.Factory.Create(this, () => MoveAsync(item, 1)));
                        builder.CloseRegion();
                        builder.OpenRegion(34);
                        Button(builder, "e-resize", "Longer", "Longer", EventCallback.Factory.Create(this, () => LongerAsync(item)));
                        builder.CloseRegion();
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}
