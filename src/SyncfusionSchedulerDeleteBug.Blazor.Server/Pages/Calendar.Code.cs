using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Navigations;
using Syncfusion.Blazor.Schedule;
using Syncfusion.Blazor.SplitButtons;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Components.Scheduler;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Shared;
using SyncfusionSchedulerDeleteBug.Business.Events;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Pages {
    public partial class Calendar {
        [Inject]
        private ScheduleController ScheduleController { get; set; }

        [Inject]
        private TimeZoneService TimeZoneService { get; set; }

        /// <summary>
        /// The scheduler's settings; its data source is the circuit's store of events.
        /// </summary>
        public ScheduleEventSettings<CalendarEventInfo> EventData { get; set; }

        /// <summary>
        /// The date the scheduler shows; it starts at the user's current date and time.
        /// </summary>
        public DateTime CurrentViewDate { get; set; }

        public SfSchedule<CalendarEventInfo> DefaultSchedule { get; set; }
        public CalendarEventEditDialog EventEditDialog { get; set; }
        public SfProgressButton AddEventButton { get; set; }
        public Error ErrorComponent { get; set; }

        protected override async Task OnInitializedAsync() {
            EventData = new ScheduleEventSettings<CalendarEventInfo> { DataSource = ScheduleController.Events };
            CurrentViewDate = (await TimeZoneService.GetLocalDateTime()).DateTime;
        }

        /// <summary>
        /// Draws an event with the given component, after giving it the events of its day and the
        /// way to open one of them in the dialog.
        /// </summary>
        private RenderFragment<object> EventTemplate<TComponent>() where TComponent : IComponent => context => builder => {
            var calendarEvent = (CalendarEventInfo)context;
            calendarEvent.Items = ScheduleController.Events
                .Where(e => e.StartTime?.Date == calendarEvent.StartTime?.Date)
                .OrderBy(e => e.StartTime);
            calendarEvent.ItemSelected = item => InvokeAsync(() => OpenEvent(item.Id));
            builder.OpenComponent<TComponent>(0);
            builder.AddAttribute(1, "Event", calendarEvent);
            builder.CloseComponent();
        };

        /// <summary>
        /// Opens the stored event in the dialog; an unknown id leaves it closed.
        /// </summary>
        private async Task OpenEvent(int eventId) {
            await EventEditDialog.Edit(eventId);
            EventEditDialog.UpdateActionStatus(true);
        }

        /// <summary>
        /// Opens the dialog on a new event of one hour at the selected date.
        /// </summary>
        public async Task AddEventClick(ClickEventArgs args) {
            var start = new DateTimeOffset(DateTime.SpecifyKind(CurrentViewDate, DateTimeKind.Unspecified), TimeZoneService.DetectedDateOffset);
            await EventEditDialog.Create(start, start.AddHours(1));
            EventEditDialog.UpdateActionStatus(true);
        }

        /// <summary>
        /// Replaces the scheduler's editor with the dialog: a new event for a cell, the event
        /// itself otherwise.
        /// </summary>
        public async Task OnPopupOpen(PopupOpenEventArgs<CalendarEventInfo> args) {
            args.Cancel = true;
            if (args.Data == null) {
                return;
            }
            if (args.Data.Id == 0) {
                await EventEditDialog.Create(args.Data.StartTime.Value, args.Data.EndTime.Value);
                EventEditDialog.UpdateActionStatus(true);
            } else {
                await OpenEvent(args.Data.Id);
            }
        }

        public async Task OnEventClick(EventClickArgs<CalendarEventInfo> args) {
            await OpenEvent(args.Event.Id);
        }

        /// <summary>
        /// A removal takes the deleted records, with the changed ones, out of the store.
        /// </summary>
        public void OnActionBegin(ActionEventArgs<CalendarEventInfo> args) {
            if (args.ActionType == ActionType.EventRemove) {
                ScheduleController.EventDelete(args.DeletedRecords, args.ChangedRecords);
                ScheduleController.Events.RemoveAll(e => args.ChangedRecords.Any(r => r.Id == e.Id));
            }
        }

        public async Task OnActionComplete(ActionEventArgs<CalendarEventInfo> args) {
            await DefaultSchedule.RefreshEventsAsync();
        }

        public void OnDragStop(DragEventArgs<CalendarEventInfo> args) => MoveEvent(args.Data);

        public void OnResizeStop(ResizeEventArgs<CalendarEventInfo> args) => MoveEvent(args.Data);

        /// <summary>
        /// The stored event takes the new times of the dragged or resized copy.
        /// </summary>
        private void MoveEvent(CalendarEventInfo moved) {
            var stored = ScheduleController.Events.FirstOrDefault(e => e.Id == moved.Id);
            if (stored != null) {
                stored.StartTime = moved.StartTime;
                stored.EndTime = moved.EndTime;
            }
        }

        /// <summary>
        /// Takes the dialog's result into the store: an added event gets the next free id, a
        /// changed one replaces the stored event with its id.
        /// </summary>
        public void OnEventChanged(CalendarEventsList added, CalendarEventsList changed) {
            var events = ScheduleController.Events;
            if (added != null) {
                added.NewModel.Id = events.Count == 0 ? 1 : events.Max(e => e.Id) + 1;
                events.Add(added.NewModel);
            }
            if (changed != null) {
                int index = events.FindIndex(e => e.Id == changed.NewModel.Id);
                if (index >= 0) {
                    events[index] = changed.NewModel;
                }
            }
            InvokeAsync(StateHasChanged);
        }
    }
}
