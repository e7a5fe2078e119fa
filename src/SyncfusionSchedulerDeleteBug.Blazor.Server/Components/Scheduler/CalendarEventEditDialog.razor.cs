/*
 * Renders the dialog that creates or modifies one calendar event and loads it with a new or stored
 * event. The header, the form body and the submit button all read CurrentEvent, and every field's
 * change callback writes straight back into it, so CurrentEvent is the one state the render, the
 * form and HandleValidSubmit share. Create builds a new list model, validates it and takes its
 * NewModel as CurrentEvent; Edit and EditOccurence hand the stored event's id to EditCopy. One of
 * these has to run before the body renders, because several bindings dereference CurrentEvent
 * without a check.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor;
using Syncfusion.Blazor.Buttons;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Components;
using SyncfusionSchedulerDeleteBug.Business.Events;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components.Scheduler {
    public partial class CalendarEventEditDialog : ComponentBase {
        /// <summary>
        /// The dialog is built from three templates: header, body and actions. Visibility goes in
        /// as IsVisible and comes back through IsVisibleChanged to UpdateActionStatus rather than
        /// being written here.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenComponent<CustomDialog>(0);
            builder.AddAttribute(1, "IsVisible", IsVisible);
            builder.AddAttribute(2, "IsVisibleChanged", EventCallback.Factory.Create<bool>(this, UpdateActionStatus));
            builder.AddAttribute(3, "OnClosed", EventCallback.Factory.Create(this, DialogClosed));
            builder.AddAttribute(4, "CssClass", DialogCssClass);
            builder.AddAttribute(5, "StorageScope", StorageScope.Session);
            builder.AddAttribute(6, "StoredName", "sfc_event_edit_dialog");
            builder.AddAttribute(7, "OnOpen", EventCallback.Factory.Create(this, FocusEventSubject_JS));
            builder.AddAttribute(8, "HeaderTemplate", new RenderFragment(headerBuilder => {
                // The title is the verb followed by the subject. A new event with no subject gives
                // "create event", and a stored event whose subject is Standup gives "modify
                // Standup".
                string subject = CurrentEvent?.Subject;
                if (string.IsNullOrEmpty(subject)) subject = "event";
                string verb = IsNew ? "create" : "modify";
                headerBuilder.OpenElement(9, "span");
                headerBuilder.AddContent(10, verb);
                headerBuilder.AddContent(11, " ");
                headerBuilder.AddContent(12, subject);
                headerBuilder.CloseElement();
            }));
            builder.AddAttribute(13, "BodyTemplate", new RenderFragment(bodyBuilder => {
                bodyBuilder.OpenComponent<EditForm>(14);
                // EditForm passes unmatched attributes such as this id on to its form element, and
                // the submit button in the actions template finds the form by that id.
                bodyBuilder.AddAttribute(15, "id", "CalendarEventEditForm");
                bodyBuilder.AddAttribute(16, "Model", CurrentEvent);
                // HandleValidSubmit runs only when the validator inside the form reports no
                // errors.
                bodyBuilder.AddAttribute(17, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
                // The EditContext handed to the child content is ignored here; the fields inside
                // reach it as the value the EditForm cascades.
                bodyBuilder.AddAttribute(18, "ChildContent", new RenderFragment<EditContext>(editContext => formBuilder => BuildEventForm(formBuilder)));
                bodyBuilder.CloseComponent();

                // The repeat selector comes after the form closes. Its value is therefore not part
                // of the form's EditContext and is not checked by its validator. It writes
                // CurrentEvent.Repeat directly and reports option changes to OnRepeatChanged.
                bodyBuilder.OpenComponent<SelectEventRepeat>(19);
                bodyBuilder.AddAttribute(20, "Options", RepeatOptions);
                // This reads CurrentEvent.Repeat without a null check, so the body needs
                // CurrentEvent set before it renders.
                bodyBuilder.AddAttribute(21, "Value", CurrentEvent.Repeat);
                bodyBuilder.AddAttribute(22, "ValueChanged", EventCallback.Factory.Create<EventRepeat?>(this, value => CurrentEvent.Repeat = value));
                bodyBuilder.AddAttribute(23, "OnOptionsChange", EventCallback.Factory.Create(this, OnRepeatChanged));
                bodyBuilder.AddComponentReferenceCapture(24, component => Repeater = component as SelectEventRepeat);
                bodyBuilder.CloseComponent();
            }));
            builder.AddAttribute(25, "ActionsTemplate", new RenderFragment(actionsBuilder => {
                actionsBuilder.OpenElement(26, "button");
                // The form attribute ties this button, which the actions template renders apart
                // from the form element, to the form with id CalendarEventEditForm. Clicking it
                // submits that form, runs validation and, on success, reaches HandleValidSubmit.
                actionsBuilder.AddAttribute(27, "form", "CalendarEventEditForm");
                actionsBuilder.AddAttribute(28, "type", "submit");
                actionsBuilder.AddAttribute(29, "class", "custom-btn default-btn default");
                actionsBuilder.AddContent(30, IsNew ? "Create" : "Modify");
                actionsBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }

        private void BuildEventForm(RenderTreeBuilder formBuilder) {
            // While CurrentEvent is null nothing is rendered here, not even the validator or the
            // summary.
            if (CurrentEvent != null)
            {
                // The validator applies the data-annotation rules of CurrentEvent's type to the
                // cascaded EditContext. The ValidationSummary further down lists what it reports.
                formBuilder.OpenComponent<DataAnnotationsValidator>(0);
                formBuilder.CloseComponent();

                formBuilder.OpenElement(1, "input");
                formBuilder.AddAttribute(2, "type", "hidden");
                formBuilder.AddAttribute(3, "id", "eventid");
                formBuilder.AddAttribute(4, "value", BindConverter.FormatValue(CurrentEvent.Id));
                formBuilder.AddAttribute(5, "onchange", EventCallback.Factory.CreateBinder(this, value => CurrentEvent.Id = value, CurrentEvent.Id));
                // The hidden input carries the event id in the form. SetUpdatesAttributeName tells
                // the renderer that onchange updates the value attribute, which keeps the DOM
                // value and CurrentEvent.Id in step.
                formBuilder.SetUpdatesAttributeName("value");
                formBuilder.CloseElement();

                formBuilder.OpenElement(6, "div");
                formBuilder.AddAttribute(7, "id", "tray");

                formBuilder.OpenComponent<SelectionPanelComponent>(8);
                formBuilder.AddAttribute(9, "TitleTemplate", new RenderFragment(titleBuilder => {
                    titleBuilder.OpenElement(10, "label");
                    titleBuilder.AddAttribute(11, "for", "event_Subject");
                    titleBuilder.AddAttribute(12, "class", "required");
                    titleBuilder.AddContent(13, "Subject");
                    titleBuilder.CloseElement();
                    // The same accessor is given to this message and, as ValueExpression, to the
                    // text field below, so both refer to the Subject member of CurrentEvent.
                    Expression<Func<string>> subjectExpression = () => CurrentEvent.Subject;
                    titleBuilder.OpenComponent<MdiValidationMessage<string>>(14);
                    titleBuilder.AddAttribute(15, "For", subjectExpression);
                    titleBuilder.CloseComponent();
                }));
                formBuilder.AddAttribute(16, "ContentTemplate", new RenderFragment(contentBuilder => {
                    Expression<Func<string>> subjectExpression = () => CurrentEvent.Subject;
                    contentBuilder.OpenComponent<Lp.Blazor.Components.MdiTextField<string>>(17);
                    contentBuilder.AddAttribute(18, "id", "event_Subject");
                    contentBuilder.AddAttribute(19, "name", "Subject");
                    contentBuilder.AddAttribute(20, "Value", CurrentEvent.Subject);
                    contentBuilder.AddAttribute(21, "ValueChanged", EventCallback.Factory.Create<string>(this, value => CurrentEvent.Subject = value));
                    contentBuilder.AddAttribute(22, "ValueExpression", subjectExpression);
                    contentBuilder.AddAttribute(23, "IsEnabled", false);
                    contentBuilder.AddAttribute(24, "Type", InputType.Text);
                    contentBuilder.AddAttribute(25, "MaxLength", 255);
                    contentBuilder.AddAttribute(26, "placeholder", "Subject");
                    contentBuilder.AddAttribute(27, "aria-label", "Subject for calendar event");
                    // EventSubject, like StartDate, EndDate and Repeater, is assigned only after
                    // its fragment has rendered, and it is null until then.
                    contentBuilder.AddComponentReferenceCapture(28, component => EventSubject = component as Lp.Blazor.Components.MdiTextField<string>);
                    contentBuilder.CloseComponent();
                }));
                formBuilder.CloseComponent();

                formBuilder.OpenComponent<SelectionPanelComponent>(29);
                formBuilder.AddAttribute(30, "TitleTemplate", new RenderFragment(titleBuilder => {
                    titleBuilder.OpenElement(31, "label");
                    titleBuilder.AddAttribute(32, "for", "event_StartDate");
                    titleBuilder.AddAttribute(33, "class", "LpSelectionLabel");
                    titleBuilder.AddContent(34, "Start date");
                    titleBuilder.CloseElement();
                }));
                formBuilder.AddAttribute(35, "ContentTemplate", new RenderFragment(contentBuilder => {
                    Expression<Func<DateTimeOffset?>> startExpression = () => CurrentEvent.StartTime;
                    contentBuilder.OpenComponent<Lp.Blazor.Components.MdiDateTimePicker<DateTimeOffset?>>(36);
                    contentBuilder.AddAttribute(37, "id", "event_StartDate");
                    contentBuilder.AddAttribute(38, "Value", CurrentEvent.StartTime);
                    contentBuilder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<DateTimeOffset?>(this, value => CurrentEvent.StartTime = value));
                    contentBuilder.AddAttribute(40, "ValueExpression", startExpression);
                    contentBuilder.AddAttribute(41, "DateFormat", "DD-MMM-YYYY");
                    // PageDate is read again on every render, so it is always the current UTC
                    // date, whatever the event's date is.
                    contentBuilder.AddAttribute(42, "PageDate", DateTimeOffset.UtcNow.DateTime);
                    contentBuilder.AddAttribute(43, "name", "StartDate");
                    // Each render builds new aria-label dictionaries for the time part and the
                    // date part of the picker.
                    contentBuilder.AddAttribute(44, "TimeAttributes", new Dictionary<string, object> { { "aria-label", "Date and time START of calendar event" } });
                    contentBuilder.AddAttribute(45, "DateAttributes", new Dictionary<string, object> { { "aria-label", "Date START of calendar event" } });
                    contentBuilder.AddAttribute(46, "FirstLabelSelectorCssClass", "shown");
                    contentBuilder.AddAttribute(47, "ChildContent", new RenderFragment(pickerBuilder => {
                        pickerBuilder.OpenComponent<DateTimePickerTimeZone>(48);
                        // The time-zone child takes GroupData as its source, the same as in the
                        // end-date picker.
                        pickerBuilder.AddAttribute(49, "Source", GroupData);
                        pickerBuilder.CloseComponent();
                    }));
                    contentBuilder.AddComponentReferenceCapture(50, component => StartDate = component as Lp.Blazor.Components.MdiDateTimePicker<DateTimeOffset?>);
                    contentBuilder.CloseComponent();
                }));
                formBuilder.CloseComponent();

                formBuilder.OpenComponent<SelectionPanelComponent>(51);
                formBuilder.AddAttribute(52, "TitleTemplate", new RenderFragment(titleBuilder => {
                    titleBuilder.OpenElement(53, "label");
                    titleBuilder.AddAttribute(54, "for", "event_EndDate");
                    titleBuilder.AddAttribute(55, "class", "LpSelectionLabel");
                    titleBuilder.AddContent(56, "End date ");
                    titleBuilder.OpenComponent<MdiSelectionButton>(57);
                    titleBuilder.AddAttribute(58, "YesImage", "repeat_icon.svg");
                    titleBuilder.AddAttribute(59, "NoImage", "repeat_icon.svg");
                    // The toggle shows the same image in both states and only switches its label
                    // between Repeating and ends. Its value, CurrentEvent.IsRepeat, also decides
                    // below whether the end date is read-only.
                    titleBuilder.AddAttribute(60, "Value", CurrentEvent.IsRepeat);
                    titleBuilder.AddAttribute(61, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => CurrentEvent.IsRepeat = value));
                    titleBuilder.AddAttribute(62, "OnLabel", "Repeating");
                    titleBuilder.AddAttribute(63, "OffLabel", "ends");
                    titleBuilder.CloseComponent();
                    titleBuilder.CloseElement();

                    titleBuilder.OpenElement(64, "span");
                    // The tooltip is "Repeat: " followed by GetRepeatExceptionsTitle. The visible
                    // text is the friendly name of the repeat rule, and it is empty when Repeat is
                    // null.
                    titleBuilder.AddAttribute(65, "title", "Repeat: " + GetRepeatExceptionsTitle());
                    titleBuilder.AddContent(66, CurrentEvent?.Repeat?.ToFriendlyName());
                    titleBuilder.CloseElement();

                    titleBuilder.OpenElement(67, "button");
                    // A button inside a form submits by default. Setting type to button keeps this
                    // click from submitting and sends it only to UpdateRepeatOption.
                    titleBuilder.AddAttribute(68, "type", "button");
                    titleBuilder.AddAttribute(69, "class", "select-repeat-option");
                    titleBuilder.AddAttribute(70, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UpdateRepeatOption));
                    titleBuilder.CloseElement();
                }));
                formBuilder.AddAttribute(71, "ContentTemplate", new RenderFragment(contentBuilder => {
                    if (CurrentEvent != null)
                    {
                        Expression<Func<DateTimeOffset?>> endExpression = () => CurrentEvent.EndTime;
                        contentBuilder.OpenComponent<Lp.Blazor.Components.MdiDateTimePicker<DateTimeOffset?>>(72);
                        contentBuilder.AddAttribute(73, "id", "event_EndDate");
                        contentBuilder.AddAttribute(74, "Value", CurrentEvent.EndTime);
                        contentBuilder.AddAttribute(75, "ValueChanged", EventCallback.Factory.Create<DateTimeOffset?>(this, value => CurrentEvent.EndTime = value));
                        contentBuilder.AddAttribute(76, "ValueExpression", endExpression);
                        contentBuilder.AddAttribute(77, "DateFormat", "DD-MMM-YYYY");
                        contentBuilder.AddAttribute(78, "PageDate", DateTimeOffset.UtcNow.DateTime);
                        contentBuilder.AddAttribute(79, "name", "EndDate");
                        contentBuilder.AddAttribute(80, "TimeAttributes", new Dictionary<string, object> { { "aria-label", "Date and time END of calendar event" } });
                        contentBuilder.AddAttribute(81, "DateAttributes", new Dictionary<string, object> { { "aria-label", "Date END of calendar event" } });
                        contentBuilder.AddAttribute(82, "FirstLabelSelectorCssClass", "shown");
                        // The end date cannot be edited while the event repeats. Flipping IsRepeat
                        // with the toggle above changes this on the next render.
                        contentBuilder.AddAttribute(83, "ReadOnly", CurrentEvent.IsRepeat);
                        contentBuilder.AddAttribute(84, "ChildContent", new RenderFragment(pickerBuilder => {
                            pickerBuilder.OpenComponent<DateTimePickerTimeZone>(85);
                            pickerBuilder.AddAttribute(86, "Source", GroupData);
                            pickerBuilder.CloseComponent();
                        }));
                        contentBuilder.AddComponentReferenceCapture(87, component => EndDate = component as Lp.Blazor.Components.MdiDateTimePicker<DateTimeOffset?>);
                        contentBuilder.CloseComponent();
                    }
                }));
                formBuilder.CloseComponent();

                formBuilder.CloseElement();

                formBuilder.OpenElement(88, "div");
                formBuilder.AddAttribute(89, "class", "LpSelectionLabel");
                formBuilder.AddAttribute(90, "for", "event-info");
                formBuilder.AddContent(91, "Details");
                formBuilder.CloseElement();

                formBuilder.OpenElement(92, "textarea");
                formBuilder.AddAttribute(93, "id", "event-info");
                formBuilder.AddAttribute(94, "style", "border:solid 1px #777; padding: 5px; width:90%; margin-bottom:1rem;");
                formBuilder.AddAttribute(95, "name", "description");
                formBuilder.AddAttribute(96, "cols", "60");
                formBuilder.AddAttribute(97, "class", "rounded");
                formBuilder.AddAttribute(98, "aria-label", "Description for calendar event");
                formBuilder.AddAttribute(99, "value", BindConverter.FormatValue(CurrentEvent.Description));
                formBuilder.AddAttribute(100, "onchange", EventCallback.Factory.CreateBinder(this, value => CurrentEvent.Description = value, CurrentEvent.Description));
                // The description is bound the same way as the hidden id: the value shown comes
                // from CurrentEvent.Description and is written back on change.
                formBuilder.SetUpdatesAttributeName("value");
                formBuilder.CloseElement();

                // The Title line is shown only when Title has text, and its for attribute points
                // at the details box.
                if (!string.IsNullOrEmpty(Title))
                {
                    formBuilder.OpenElement(101, "label");
                    formBuilder.AddAttribute(102, "style", "text-align:center;");
                    formBuilder.AddAttribute(103, "for", "event-info");
                    formBuilder.AddContent(104, Title);
                    formBuilder.CloseElement();
                }

                formBuilder.OpenElement(105, "div");
                formBuilder.AddAttribute(106, "style", "color:red; text-align:center");
                // ValidationSummary lists the messages of the EditContext cascaded by the
                // surrounding EditForm.
                formBuilder.OpenComponent<ValidationSummary>(107);
                formBuilder.CloseComponent();
                formBuilder.CloseElement();
            }
        }

        /// <summary>
        /// Start and end are stored in UTC, so a start of 09:00 at +02:00 becomes 07:00 in
        /// StartTimeUtc. The ids are zero and the subject is preset to "test".
        /// </summary>
        public async Task Create(DateTimeOffset startDate, DateTimeOffset endDate) {
            var model = new CalendarEventsList(
                new CalendarEventInfo(),
                new CalendarEventInfo()) {
                Id = 0,
                Resource = 0,
                StartTimeUtc = startDate.UtcDateTime,
                EndTimeUtc = endDate.UtcDateTime,
                IsNew = true,
                Subject = "test"
            };
            // Validate runs on the list before its NewModel is taken as the event being edited.
            model.Validate();
            CurrentEvent = model.NewModel;
            // The awaited task is already complete, so the method finishes synchronously and the
            // caller's await returns at once.
            await Task.CompletedTask;
        }

        /// <summary>
        /// Copies the worker ids, work area, country, company, project, subject and the plannered
        /// and billed flags from the criteria into a new list model. It stamps the creation time
        /// with the server's current UTC time and stores start and end in UTC, as the other
        /// overload does.
        /// </summary>
        public async Task Create(CalendarEventCreateCriteria criteria) {
            var model = new CalendarEventsList(
                new CalendarEventInfo(),
                new CalendarEventInfo()) {
                Id = 0,
                WorkerIds = criteria.WorkerIds,
                WorkArea = criteria.WorkArea,
                Resource = 0,
                CountryId = criteria.CountryId, 
                CountryName = criteria.CountryName, 
                CompanyName = criteria.CompanyName, 
                CompanyId = criteria.CompanyId, 
                ProjectName = criteria.ProjectName, 
                ProjectId = criteria.ProjectId,
                CreatedServerTimeUtc = DateTime.UtcNow,
                CreatedServerOffset = default,
                plannered = criteria.CreatePlannered,
                billed = criteria.CreateBilled,
                Subject = criteria.Subject,
                StartTimeUtc = criteria.StartTime.UtcDateTime,
                EndTimeUtc = criteria.EndTime.UtcDateTime,
            };
            model.Validate();
            // CurrentEvent becomes the list's NewModel, not the list itself.
            CurrentEvent = model.NewModel;
            await Task.CompletedTask;
        }

        /// <summary>
        /// Edits a copy of the stored event, shown in the user's offset; an unknown id is reported
        /// as "Not found (404)" and leaves no event to show.
        /// </summary>
        public async Task Edit(int eventId) {
            // Passing null as the occurrence date is the only difference between this method and
            // EditOccurence, which passes a date.
            await EditCopy(eventId, null);
        }
        /// <summary>
        /// Edits a copy of the stored event moved to the given date at the same times.
        /// </summary>
        public async Task EditOccurence(int eventId, DateTime occurencedate) {
            await EditCopy(eventId, occurencedate);
        }
        /// <summary>
        /// Closing without submitting leaves the store as it was: only the copy was edited.
        /// </summary>
        public void DialogClosed() {
        }
    }
}
