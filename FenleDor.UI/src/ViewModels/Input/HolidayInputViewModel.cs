/*
 * Holiday editing screen tied to one academic year, which InitImpl loads from the NavObject
 * YearGuid before the base loads or creates the holiday. The year drives validation bounds, the
 * default dates, a date-range enforcer that limits the pickers, and whether a holiday may be
 * deleted. For rotating schedules it decides whether to offer the "pushes schedule" option. It
 * also previews the rotation week or day that follows the holiday by running the agenda scheduler
 * on a temporary copy of the year that includes the edited holiday. A ChangeTracker created after
 * loading lets Cancel ask before discarding edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using MvvmCross;
using MvvmCross.Commands;
using FenleDor.Data;
using FenleDor.Data.Schools;
using FenleDor.Diagnostics;
using FenleDor.Globalization;
using FenleDor.Messaging;
using FenleDor.ObjectModel;
using FenleDor.Scheduling;
using FenleDor.UI.Annotations;
using FenleDor.UI.Presentation;

namespace FenleDor.UI.ViewModels.Input
{
    public sealed class HolidayInputViewModel : BaseInputViewModel<Holiday>
    {
        private readonly IAcademicYearRepository _repository;
        /// <summary>
        /// Created at the end of InitImpl around the loaded or default item; CancelInput depends on
        /// it.
        /// </summary>
        private ChangeTracker _changeTracker;

        private AcademicYear _inputAcademicYear;
        private bool _showPushesSchedule;
        private string _helpText;
        private string _schedulingHelpText;
        private string _pushesScheduleHelpText;

        [UsedImplicitly]
        private IDisposable _dateRangeEnforcer;

        public override string ItemTypeName => "Holiday";

        public AcademicYear InputAcademicYear
        {
            get { return _inputAcademicYear; }
            private set
            {
                if (Equals(_inputAcademicYear, value)) return;
                _inputAcademicYear = value;
                RaisePropertyChanged(() => InputAcademicYear);
            }
        }

        public bool ShowPushesSchedule
        {
            get { return _showPushesSchedule; }
            private set
            {
                if (_showPushesSchedule == value) return;
                _showPushesSchedule = value;
                RaisePropertyChanged(() => ShowPushesSchedule);
            }
        }

        public string HelpText
        {
            get { return _helpText; }
            private set
            {
                if (String.Equals(_helpText, value, StringComparison.Ordinal)) return;
                _helpText = value;
                RaisePropertyChanged(() => HelpText);
            }
        }

        public string SchedulingHelpText
        {
            get { return _schedulingHelpText; }
            private set
            {
                if (String.Equals(_schedulingHelpText, value, StringComparison.Ordinal)) return;
                _schedulingHelpText = value;
                RaisePropertyChanged(() => SchedulingHelpText);
            }
        }

        public string PushesScheduleHelpText
        {
            get { return _pushesScheduleHelpText; }
            private set
            {
                if (String.Equals(_pushesScheduleHelpText, value, StringComparison.Ordinal)) return;
                _pushesScheduleHelpText = value;
                RaisePropertyChanged(() => PushesScheduleHelpText);
            }
        }

        public HolidayInputViewModel(IAcademicYearRepository academicYearRepository)
        {
            this._repository = academicYearRepository;
            // Starts with the general explanation; InitImpl may append scheduling-specific text.
            this.HelpText = Catalog.GetString("Holidays (also known as vacations or days off) enable you to specify dates on which you do not have classes.");
        }

        protected override async Task InitImpl(NavObject navObject)
        {
            // The year must be loaded before base.InitImpl, because GetItemAsync,
            // GetDefaultItemAsync and OnInputItemChanged all read InputAcademicYear.
            this.InputAcademicYear = await this._repository.GetAsync(navObject.YearGuid);

            if (this.InputAcademicYear == null)
            {
                throw new ArgumentException("HolidayInputViewModel: Could not find year with guid in nav object.");
            }

            // Week and day rotation get different explanations; any other scheduling leaves
            // SchedulingHelpText null and adds nothing.
            if (this.InputAcademicYear.Scheduling.IsWeekRotation)
            {
                this.SchedulingHelpText = Catalog.GetString("The pushes schedule option allows you to push the rotation week until after your holiday as opposed to skipping it. Holidays must be at least 5 days out of a week to push rotation weeks.");
            }
            else if (this.InputAcademicYear.Scheduling.IsDayRotation)
            {
                this.SchedulingHelpText = Catalog.GetString("The pushes schedule option allows you to push the rotation day until after your holiday as opposed to skipping it.");
            }

            if (this.SchedulingHelpText != null)
            {
                this.HelpText += Environment.NewLine + Environment.NewLine + this.SchedulingHelpText;
            }

            await base.InitImpl(navObject);

            // Tracking starts from the item as loaded or defaulted, so only later edits count as
            // changes.
            _changeTracker = new ChangeTracker(this.InputItem);
        }

        protected override async Task CancelInput()
        {
            // Without changes the screen closes at once. With changes, choosing Cancel in the
            // dialog keeps the screen open.
            if (_changeTracker.HasChanges())
            {
                var userDecision = await this.DialogService.ShowCustomAsync("Discard changes?",
                    "The changes you've made will be lost.", "Discard", "Cancel");

                if (userDecision.ChosePositiveAction)
                {
                    await NavigationService.Close(this);
                }
            }
            else
            {
                await NavigationService.Close(this);
            }
        }

        protected override bool ValidateInputItem(Holiday item, out IDictionary<string, string> errors)
        {
            // Base validation runs first. The checks below report through an ErrorMessage dialog
            // instead of the Errors dictionary and leave errors as the base set it, so only the
            // first problem found is shown.
            if (!base.ValidateInputItem(item, out errors)) return false;

            var ay = this.InputAcademicYear;

            if (item.EndDate.IsBefore(item.StartDate))
            {
                ErrorMessage = "Looks like you've got the start and end dates the wrong way round. The start date cannot be after the end date.";
                return false;
            }

            // Both ends must lie within the academic year, e.g. a holiday ending after the year's
            // EndDate is rejected with both dates shown in long form.
            if (item.StartDate.IsBefore(ay.StartDate))
            {
                ErrorMessage = Catalog.GetString("The start of the holiday ({0}) cannot be before the start of the academic year ({1}).")
                    .WithArgs(item.StartDate.ToString("D"), ay.StartDate.ToString("D"));
                return false;
            }

            if (item.EndDate.IsAfter(ay.EndDate))
            {
                ErrorMessage = Catalog.GetString("The end of the holiday ({0}) cannot be after the end of the academic year ({1}).")
                    .WithArgs(item.EndDate.ToString("D"), ay.EndDate.ToString("D"));
                return false;
            }

            return true;
        }

        protected override async Task SaveImpl(Holiday item)
        {
            var year = this.InputAcademicYear;
            // Add or Update is chosen from IsNew before the repository call and is used in the
            // published message.
            var action = IsNew ? ItemAction.Add : ItemAction.Update;

            try
            {
                // The entity message is published and the screen closed only if the repository
                // call succeeds; on any exception the screen stays open with a dialog.
                await _repository.AddOrUpdateHolidayAsync(year, item);
                Messenger.Publish(new EntityEventMessage<Holiday>(this, item, action));
                await NavigationService.Close(this);
            }
            catch (ItemConflictException<Holiday> exception)
            {
                // A conflict lists the names of the overlapping holidays, separated by commas.
                this.ErrorMessage = Catalog.GetString("The entered dates overlap with {0}. Holidays cannot overlap.")
                    .WithArgs(String.Join(", ", exception.ConflictingItems.Select(x => x.Name)));
            }
            catch (Exception ex)
            {
                this.ErrorMessage = "An unhandled error occured, sorry about that. Please try again in a few moments.";
                Mvx.IoCProvider.Resolve<IBugReporter>().Send(ex);
            }
        }

        protected override Task<bool> GetCanDeleteAsync(Holiday inputItem)
        {
            // Permission depends on whether the user may edit the academic year, not on the
            // holiday itself.
            return Task.FromResult(this.InputAcademicYear.CanBeEditedBy(this.User));
        }

        protected override async Task Delete()
        {
            // Does nothing if either the year or the item is missing.
            if (this.InputAcademicYear == null || this.InputItem == null) return;

            await this._repository.DeleteHolidayAsync(this.InputItem);

            // The presentation hint is sent before the delete message is published.
            await this.NavigationService.ChangePresentation(
                EntityDeletedPresentationHint.ForEntity(this.InputItem, this));

            Messenger.Publish(new EntityEventMessage<Holiday>(this, this.InputItem, ItemAction.Delete));
        }

        protected override Task<Holiday> GetItemAsync(Guid guid)
        {
            // Soft-deleted holidays (those with DeletedAt set) are ignored. SingleOrDefault throws
            // if two live holidays share the Guid.
            return Task.FromResult(this.InputAcademicYear.Holidays.SingleOrDefault(x => x.Guid == guid && !x.DeletedAt.HasValue));
        }

        protected override Task<Holiday> GetDefaultItemAsync()
        {
            // Today is used if it lies within the year; otherwise the year's start. For example,
            // with a year of Sep 1 to Jun 30, opening on Aug 1 gives Sep 1.
            var defaultStart = DateTime.Today;

            if (!defaultStart.IsBetween(this.InputAcademicYear.StartDate, this.InputAcademicYear.EndDate))
            {
                defaultStart = this.InputAcademicYear.StartDate;
            }

            return Task.FromResult(new Holiday
            {
                StartDate = defaultStart,
                EndDate = defaultStart,
                PushesSchedule = !this.InputAcademicYear.Scheduling.IsFixed
            });
        }

        protected override void OnInputItemChanged(Holiday oldItem, Holiday newItem)
        {
            base.OnInputItemChanged(oldItem, newItem);

            if (newItem != null)
            {
                var year = this.InputAcademicYear;
                
                // MinRangeDays of 0 allows start and end on the same day. Allowed weekdays come
                // from the year's scheduling, or all days when there is no year or no day set.
                var dateEnforcer = new DateRangeEnforcer<Holiday>(newItem, x => x.StartDate, x => x.EndDate)
                {
                    AllowedDays = year?.Scheduling.Days ?? DaysOfWeek.All,
                    MinRangeDays = 0
                };

                // Date bounds are applied only when a year is known.
                if (year != null)
                {
                    dateEnforcer.MinDate = year.StartDate;
                    dateEnforcer.MaxDate = year.EndDate;
                }

                _dateRangeEnforcer = dateEnforcer;

                // Show is computed before the help text, because the help text depends on
                // ShowPushesSchedule.
                this.SetShowPushesSchedule();
                this.SetPushesScheduleHelpText();
            }
        }

        protected override void OnInputItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnInputItemPropertyChanged(sender, e);

            // Date edits only matter when scheduling is not fixed; a PushesSchedule toggle only
            // changes the help text.
            if (e.PropertyName.In(nameof(Holiday.StartDate), nameof(Holiday.EndDate)) && !this.InputAcademicYear.Scheduling.IsFixed)
            {
                this.SetShowPushesSchedule();
                this.SetPushesScheduleHelpText();
            }
            else if (e.PropertyName == nameof(Holiday.PushesSchedule))
            {
                this.SetPushesScheduleHelpText();
            }
        }

        private void SetShowPushesSchedule()
        {
            // Day rotation always offers the option. Week rotation offers it only when the holiday
            // lasts at least 5 days, matching the help text.
            this.ShowPushesSchedule = this.InputAcademicYear.Scheduling.IsDayRotation || (
                this.InputAcademicYear.Scheduling.IsWeekRotation && this.InputItem.Duration >= 5
            );
        }

        private void SetPushesScheduleHelpText()
        {
            var ay = this.InputAcademicYear;

            // The preview is cleared when the option is hidden, when neither end of the holiday
            // lies within the year, or when the holiday reaches the year's last day.
            if (!this.ShowPushesSchedule
                || (
                    !this.InputItem.StartDate.IsBetween(ay.StartDate, ay.EndDate)
                    && !this.InputItem.EndDate.IsBetween(ay.StartDate, ay.EndDate)
                )
                || this.InputItem.EndDate >= ay.EndDate /* Can't push when on last day */)
            {
                this.PushesScheduleHelpText = null;
                return;
            }

            // Temporary year holding only holidays that start on or before this holiday's end
            // date, with the stored version of this holiday excluded by Guid and the edited one
            // added below, so the scheduler sees the unsaved dates.
            var tAy = new AcademicYear
            {
                StartDate = ay.StartDate,
                EndDate = ay.EndDate,
                Scheduling = ay.Scheduling.Clone(),
                Holidays = ay.Holidays.Where(x => x.StartDate.Date <= this.InputItem.EndDate.Date && x.Guid != this.InputItem.Guid).ToObservableCollection()
            };
            tAy.Holidays.Add(this.InputItem);

            string messageFmt;

            int? rotationVal;

            if (tAy.Scheduling.IsWeekRotation)
            {
                // Starts from the start of the week containing EndDate.
                var week = this.InputItem.EndDate.StartOfWeek();

                // If that week start lies before the holiday's start, or the span from it to
                // EndDate covers 5 or more calendar days, the next week is taken. Otherwise the
                // day after the holiday is used, e.g. a holiday starting midweek and ending in the
                // same week moves on to the following week.
                if (week < this.InputItem.StartDate || this.InputItem.EndDate.Range(week).CalendarDays >= 5)
                {
                    week = week.AddWeeks(1); // Move to next week
                }
                else
                {
                    week = this.InputItem.EndDate.AddDays(1);
                }

                rotationVal = Mvx.IoCProvider.Resolve<IAgendaScheduler>().GetRotationWeekForDate(tAy, week);
                messageFmt = "Week after holiday will be week {0}";
            }
            else
            {
                var days = tAy.Scheduling.Days ?? DaysOfWeek.All;
                var tDate = this.InputItem.EndDate;

                // Steps forward from the end date to the first weekday in the allowed set, e.g.
                // ending on a Friday with Monday to Friday allowed gives the following Monday.
                do
                {
                    tDate = tDate.AddDays(1);
                }
                while ((days & tDate.DayOfWeek.ToFlag()) == DaysOfWeek.None);

                rotationVal = Mvx.IoCProvider.Resolve<IAgendaScheduler>().GetRotationDayForDate(tAy, tDate);
                messageFmt = "First day after holiday will be day {0}";
            }

            // Shown when the scheduler returns no rotation value.
            var rotationFmt = "unknown";

            if (rotationVal.HasValue)
            {
                // The user's setting chooses between a letter and a plain number for the rotation.
                rotationFmt = User.Current.Settings.IsRotationScheduleLettered
                    ? Humanize.NumberToLetter(rotationVal.Value)
                    : rotationVal.Value.ToString();
            }

            this.PushesScheduleHelpText = Catalog.GetString(messageFmt).WithArgs(rotationFmt);
        }
    }
}
