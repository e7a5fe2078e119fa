/*
 * Holds the state and handlers of the event edit dialog. CurrentEvent is the event being edited,
 * and IsVisible turns true only through UpdateActionStatus while an event is set. On a valid
 * submit, the stored event with the same id (or a fresh event for a new one) is paired with
 * CurrentEvent, passed to OnChanged, and the dialog closes. EditCopy loads an edit target from
 * ScheduleController.Events through TimeZoneService and can move it onto an occurrence date.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Shared;
using SyncfusionSchedulerDeleteBug.Business.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components.Scheduler {
    public partial class CalendarEventEditDialog {
        /// <summary>
        /// Receives (added, null) for a new event or (null, changed) for a modified one.
        /// </summary>
        [Parameter]
        public Action<CalendarEventsList, CalendarEventsList> OnChanged { get; set; }

        [CascadingParameter]
        public Error Error { get; set; }

        [Inject]
        private ScheduleController ScheduleController { get; set; }

        [Inject]
        private TimeZoneService TimeZoneService { get; set; }

        /// <summary>
        /// The setter is private; callers change visibility through UpdateActionStatus.
        /// </summary>
        public bool IsVisible { get; private set; }
        public CalendarEventInfo CurrentEvent { get; private set; }
        /// <summary>
        /// True while the event has no id yet.
        /// </summary>
        public bool IsNew => CurrentEvent == null || CurrentEvent.Id == 0;
        public string DialogCssClass { get; set; } = "custom-popup";
        public string Title { get; set; }
        /// <summary>
        /// Every EventRepeat value, in order of numeric value, read once per component.
        /// </summary>
        public IEnumerable<EventRepeat> RepeatOptions { get; } = Enum.GetValues(typeof(EventRepeat)).Cast<EventRepeat>().ToArray();
        public string[] GroupData;

        public SelectEventRepeat Repeater { get; set; }
        public Lp.Blazor.Components.MdiTextField<string> EventSubject { get; set; }
        public Lp.Blazor.Components.MdiDateTimePicker<DateTimeOffset?> StartDate { get; set; }
        public Lp.Blazor.Components.MdiDateTimePicker<DateTimeOffset?> EndDate { get; set; }

        /// <summary>
        /// Shows or hides the dialog; it opens only on an event to show.
        /// </summary>
        public void UpdateActionStatus(bool visible) {
            // A request to show with no CurrentEvent, as after EditCopy fails to find an event,
            // keeps the dialog hidden.
            IsVisible = visible && CurrentEvent != null;
            StateHasChanged();
        }

        public async Task FocusEventSubject_JS() {
            if (EventSubject != null) {
                await EventSubject.FocusAsync();
            }
        }

        /// <summary>
        /// Hands the stored original (or a new event) and the edited event on, then closes.
        /// </summary>
        public void HandleValidSubmit(EditContext editContext) {
            // For a new event the predicate fails on every element, so original is a new, empty
            // CalendarEventInfo.
            var original = ScheduleController.Events.FirstOrDefault(e => !IsNew && e.Id == CurrentEvent.Id) ?? new CalendarEventInfo();
            var list = new CalendarEventsList(original, CurrentEvent) { IsNew = IsNew };
            if (IsNew) {
                OnChanged?.Invoke(list, null);
            } else {
                OnChanged?.Invoke(null, list);
            }
            UpdateActionStatus(false);
        }

        public void OnRepeatChanged() {
            // Keeps IsRepeat in step with Repeat, so choosing None makes it false.
            CurrentEvent.IsRepeat = CurrentEvent.Repeat != null;
        }

        public void UpdateRepeatOption(MouseEventArgs args) {
            Repeater?.Open();
        }

        /// <summary>
        /// The repeat's friendly name and last occurrence, or "none".
        /// </summary>
        public string GetRepeatExceptionsTitle() {
            if (CurrentEvent?.Repeat == null) {
                return "none";
            }
            string friendlyName = CurrentEvent.Repeat.Value.ToFriendlyName();
            // With LastOccurenceDate at its default, only the name is returned; otherwise ", last
            // " and its short date are appended.
            return CurrentEvent.LastOccurenceDate == default ? friendlyName : friendlyName + ", last " + CurrentEvent.LastOccurenceDate.ToShortDateString();
        }

        private async Task EditCopy(int eventId, DateTime? occurenceDate) {
            var stored = ScheduleController.Events.FirstOrDefault(e => e.Id == eventId);
            // An unknown id clears CurrentEvent, so a later UpdateActionStatus(true) leaves the
            // dialog closed, and a 404 error is shown.
            if (stored == null) {
                CurrentEvent = null;
                Error?.ShowError("Event", "Not found", 404);
                return;
            }
            var list = new CalendarEventsList(stored, stored.Copy());
            // CurrentEvent is taken from NewModel only after ApplyOffset has run on the pair.
            await TimeZoneService.ApplyOffset(list);
            var copy = list.NewModel;
            // For an occurrence, the copy moves to that day and keeps its time of day, offset and
            // length. For example, 09:00 to 10:30 becomes 09:00 to 10:30 on occurenceDate, and an
            // event past midnight still ends the same span later.
            if (occurenceDate.HasValue && copy.StartTime.HasValue && copy.EndTime.HasValue) {
                var duration = copy.EndTime.Value - copy.StartTime.Value;
                copy.StartTime = new DateTimeOffset(occurenceDate.Value.Date + copy.StartTime.Value.TimeOfDay, copy.StartTime.Value.Offset);
                copy.EndTime = copy.StartTime + duration;
            }
            CurrentEvent = copy;
        }
    }
}
