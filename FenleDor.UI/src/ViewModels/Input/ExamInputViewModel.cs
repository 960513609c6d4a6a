/*
 * Exam editing screen built on the subject-dependent input base. A new exam starts today at the
 * user's default start time and duration. For a new exam, saving first checks whether the date
 * falls on a holiday and asks the user whether to save anyway. InputExamEndTime is kept in sync by
 * raising its notification whenever the item or its Date or Duration changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using MvvmCross;
using FenleDor.Data;
using FenleDor.Diagnostics;
using FenleDor.UI.ObjectModel;
using FenleDor.Utility;

namespace FenleDor.UI.ViewModels.Input
{
    public class ExamInputViewModel : SubjectDependentInputViewModel<Exam>
    {
        /// <summary>
        /// Once the user chooses to save despite a holiday, this stays true for the life of the
        /// view model, so later save attempts skip the holiday prompt.
        /// </summary>
        private bool _holidayWarningIgnored = false;

        public override string ItemTypeName => "Exam";

        /// <summary>
        /// Falls back to 9:00 when there is no item yet; otherwise it reads the item's own end
        /// time.
        /// </summary>
        public TimeSpan InputExamEndTime => this.InputItem == null ? new TimeSpan(9,0,0) : this.InputItem.EndTime;

        public ExamInputViewModel(IAcademicYearRepository academicYearRepo, IFeatureService featureService,
            ISubjectRepository subjectRepository) : base(academicYearRepo, featureService, subjectRepository)
        {
        }

        public override Task<Exam> GetDefaultItemAsync()
        {
            // Builds today's date with the default start time and zero seconds, e.g. a default
            // start of 8:30 gives today at 08:30:00.
            var userSettings = User.Current.Settings;
            var date = DateTimeEx.Now;

            return Task.FromResult(new Exam
            {
                Date = new DateTime(date.Year, date.Month, date.Day, userSettings.DefaultStartTime.Hours, userSettings.DefaultStartTime.Minutes, 0),
                Duration = userSettings.DefaultDuration
            });
        }

        public override string GetConflictErrorMessage(IEnumerable<Exam> conflictingItems)
        {
            // {0} is pluralized by the number of conflicts (one gives "exam"), and {1} lists each
            // conflict as its title, long date/time and duration in minutes, separated by commas.
            return Catalog.GetString("The dates and duration of the {0} {1} conflict with the one you're trying to enter.")
                .WithArgs(
                    /* {0} */ Catalog.GetPluralString("exam", "exams", conflictingItems.Count()),
                    /* {1} */ String.Join(", ", conflictingItems.Select(
                        x => "'" + x.Title + " - " + x.Date.ToString("f") + " " + x.Duration + " minutes'"
                    ))
                );
        }

        protected override async Task<SavingInterceptionResult> OnInputItemSaving(Exam item)
        {
            // Only new exams are checked, so editing an existing exam never triggers the holiday
            // prompt.
            if (this.IsUpdate || _holidayWarningIgnored) return SavingInterceptionResult.Save;

            Holiday holiday = await AcademicYearRepo.GetHolidayForDate(item.Date);

            if (holiday != null)
            {
                // "in" is used for holidays longer than one day and "on" for single-day ones. The
                // holiday's name and dates fill the rest of the message.
                var userDecision = await this.DialogService.ShowCustomAsync(Catalog.GetString("Date is a holiday"),
                    Catalog.GetString("The date of the exam ({0}) occurs {1} {2} ({3})").WithArgs(
                        /* {0} */ item.Date.ToString("D"),
                        /* {1} */ Catalog.GetString(holiday.Duration > 1 ? "in" : "on"),
                        /* {2} */ holiday.Name,
                        /* {3} */ holiday.Dates
                    ), "Save", "Cancel");

                // Declining cancels this save and leaves the flag unset, so the prompt appears
                // again on the next attempt.
                if (!userDecision.ChosePositiveAction)
                {
                    return SavingInterceptionResult.Cancel;
                }

                _holidayWarningIgnored = true;
            }

            return SavingInterceptionResult.Save;
        }

        protected override async Task<IAcademicSchedule> GetDefaultAcademicSchedule()
        {
            // When editing, it prefers the schedule closest to the exam's date. If that yields
            // null, or the exam is new, it falls back to the schedule closest to the current date.
            return
                (this.IsUpdate
                    ? await this.AcademicYearRepo.GetClosestScheduleToDateAsync(this.InputItem.Date)
                    : null) ??
                await this.AcademicYearRepo.GetClosestScheduleToCurrentAsync();
        }

        protected override void OnInputItemChanged(Exam oldItem, Exam newItem)
        {
            base.OnInputItemChanged(oldItem, newItem);

            // The end time depends on the whole item, so swapping items must refresh it.
            RaisePropertyChanged(() => this.InputExamEndTime);
        }

        protected override void OnInputItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnInputItemPropertyChanged(sender, e);

            // Only Date and Duration feed the end time; other property edits leave it alone.
            if (e.PropertyName == nameof(FenleDor.Data.Exam.Duration)
                || e.PropertyName == nameof(FenleDor.Data.Exam.Date))
            {
                RaisePropertyChanged(() => this.InputExamEndTime);
            }
        }
    }
}
