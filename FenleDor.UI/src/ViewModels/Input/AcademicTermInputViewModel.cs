/*
 * Edits one term of an academic year taken from the input cache. InitImpl loads that year and
 * derives the start and end date bounds from it before base initialisation runs.
 * GetDefaultItemAsync proposes dates for a new term and GetItemAsync finds an existing one.
 * OnInputItemChanged attaches a date range enforcer to whichever term becomes the input item.
 * SaveImpl checks the dates against the year and its other terms, then updates the matching term
 * or adds a new one and closes; deletion removes the term from the year by Guid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using FenleDor.Data;
using FenleDor.Data.Settings.NotifyTypes;
using FenleDor.Diagnostics;
using FenleDor.ObjectModel;
using FenleDor.UI.Models;
using FenleDor.UI.Presentation;
using FenleDor.UI.Resources;
using FenleDor.UI.Services;
using FenleDor.UI.Tasks;
using MvvmCross;
using MvvmCross.ViewModels;

namespace FenleDor.UI.ViewModels.Input
{
    [Screen(DoNotTrack = true)]
    public sealed class AcademicTermInputViewModel : BaseInputViewModel<AcademicTerm>
    {
        /// <summary>
        /// Smallest gap in days kept between start and end by the bounds: for a year from 1 Sep to
        /// 30 Jun, start is limited to 1 Sep–29 Jun and end to 2 Sep–30 Jun.
        /// </summary>
        private const int MIN_DURATION_IN_DAYS = 1;

        private AcademicYear _inputAcademicYear;

        /// <summary>
        /// Holds the enforcer for the current input item; each new non-null item replaces it.
        /// </summary>
        private IDisposable _dateRangeEnforcer;

        public override string ItemTypeName { get { return "Term"; } }

        public AcademicYear InputAcademicYear
        {
            get
            {
                return _inputAcademicYear;
            }
        }

        #region StartDate

        private DateTime _minStartDate;
        public DateTime MinStartDate
        {
            get { return _minStartDate; }
            private set
            {
                // Setters skip PropertyChanged when the value is unchanged, which avoids redundant
                // binding updates.
                if (_minStartDate == value) return;
                _minStartDate = value;
                this.RaisePropertyChanged(() => this.MinStartDate);
            }
        }

        private DateTime _maxStartDate;
        public DateTime MaxStartDate
        {
            get { return _maxStartDate; }
            private set
            {
                if (_maxStartDate == value) return;
                _maxStartDate = value;
                this.RaisePropertyChanged(() => this.MaxStartDate);
            }
        }
        #endregion

        #region EndDate

        private DateTime _minEndDate;
        public DateTime MinEndDate
        {
            get { return _minEndDate; }
            private set
            {
                if (_minEndDate == value) return;
                _minEndDate = value;
                this.RaisePropertyChanged(() => this.MinEndDate);
            }
        }

        private DateTime _maxEndDate;
        public DateTime MaxEndDate
        {
            get { return _maxEndDate; }
            private set
            {
                if (_maxEndDate == value) return;
                _maxEndDate = value;
                this.RaisePropertyChanged(() => this.MaxEndDate);
            }
        }
        #endregion

        protected override Task InitImpl(NavObject navObject)
        {
            // The cached year is dereferenced straight away, so the cache must already hold a year
            // when this screen opens.
            _inputAcademicYear = Mvx.IoCProvider.GetSingleton<IInputCacheService<AcademicYear>>().GetItem();

            this.MinStartDate = _inputAcademicYear.StartDate;
            this.MaxStartDate = _inputAcademicYear.EndDate.AddDays(-MIN_DURATION_IN_DAYS);

            this.MinEndDate = _inputAcademicYear.StartDate.AddDays(MIN_DURATION_IN_DAYS);
            this.MaxEndDate = _inputAcademicYear.EndDate;

            return base.InitImpl(navObject);
        }

        protected override async Task SaveImpl(AcademicTerm term)
        {
            var academicYear = this.InputAcademicYear;

            // All date checks compare by day, so a start and end on the same day pass; each
            // failure sets ErrorMessage and returns without saving or closing.
            if (term.EndDate.IsBefore(term.StartDate, DateTimeComparison.Day))
            {
                this.ErrorMessage = "Looks like you've got the start and end dates the wrong way round. The start date cannot be after the end date.";
                return;
            }

            if (term.StartDate.IsBefore(academicYear.StartDate, DateTimeComparison.Day))
            {
                this.ErrorMessage = $"The start date of the term ({term.StartDate:D}) cannot be before the start of the academic year ({academicYear.StartDate:D}).";
                return;
            }

            if (term.EndDate.IsAfter(academicYear.EndDate, DateTimeComparison.Day))
            {
                this.ErrorMessage = $"The end date of the term ({term.EndDate:D}) cannot be after the end of the academic year ({academicYear.EndDate:D}).";
                return;
            }

            // The term being edited is excluded by Guid. The third test catches a term that fully
            // encloses another: editing 1–10 Jan against an existing 5–8 Jan fails the first two
            // tests but 5 Jan lies between 1 and 10.
            var overlappingTerms = academicYear.Terms.Where(t => !t.Guid.Equals(term.Guid) && (
                term.StartDate.IsBetween(t.StartDate, t.EndDate, DateTimeComparison.Day) ||
                term.EndDate.IsBetween(t.StartDate, t.EndDate, DateTimeComparison.Day) ||
                t.StartDate.IsBetween(term.StartDate, term.EndDate, DateTimeComparison.Day)
            )).ToList();

            if (overlappingTerms.Any())
            {
                this.ErrorMessage = Catalog.GetString("The entered dates overlap with {0}. Terms cannot overlap.")
                    .WithArgs(string.Join(", ", overlappingTerms.Select(x => "'" + x.Name + " (" + x.Dates + ")'")));
                return;
            }

            // A new term gets its Guid here, before the lookup below that matches by Guid.
            if (this.InputItem.Guid.IsEmpty())
            {
                this.InputItem.Guid = Guid.NewGuid();
            }

            // Matches by reference or by Guid; SingleOrDefault throws if more than one term
            // matches.
            var existingTerm = this.InputAcademicYear.Terms.SingleOrDefault(x => x == term || x.Guid == this.InputItem.Guid);

            if (existingTerm != null)
            {
                // Copying onto the stored instance leaves the year's own term object in place
                // rather than swapping it.
                this.InputItem.CopyPropertyValuesTo(existingTerm);
            }
            else
            {
                this.InputAcademicYear.AddTerm(this.InputItem);
            }

            await this.NavigationService.Close(this);
        }

        protected override Task<bool> GetCanDeleteAsync(AcademicTerm inputItem)
        {
            // Deletion is allowed when the year has an empty Guid, or when the year is not from a
            // school and the user is not a teacher.
            return Task.FromResult((
                this.InputAcademicYear != null &&
                this.InputAcademicYear.Guid.IsEmpty()
            ) || (
                this.InputAcademicYear != null &&
                !this.InputAcademicYear.IsFromSchool &&
                this.User != null &&
                !this.User.IsTeacher
            ));
        }

        protected override Task Delete()
        {
            if (this.InputAcademicYear == null || this.InputItem == null) return TaskEx.NoOp;

            // Removes the term and posts a deleted-entity hint; this method does not close the
            // view itself.
            this.InputAcademicYear.RemoveTerm(this.InputItem.Guid);

            this.NavigationService.ChangePresentation(EntityDeletedPresentationHint.ForEntity(this.InputItem, this));

            return TaskEx.NoOp;
        }

        protected override async Task DeleteWithConfirmation()
        {
            // Tracked before the null check, so clicks that end up doing nothing are still
            // counted.
            this.Analytics.TrackEvent(this.ItemTypeName.ToTitleCase(), "Click", "Delete");

            if (this.InputAcademicYear == null || this.InputItem == null) return;

            // For a year with an empty Guid, the term is removed and the view closed with no
            // confirmation; otherwise the user must confirm before Delete runs.
            if (this.InputAcademicYear.Guid.IsEmpty())
            {
                this.InputAcademicYear.RemoveTerm(this.InputItem.Guid);
                await this.NavigationService.Close(this);
            }
            else if ((await this.DialogService.RequestConfirmationAsync("Delete this {0}?".WithArgs(this.ItemTypeName.ToLower()), "This action cannot be undone.", ConfirmationType.Delete)).DidConfirm)
            {
                await this.Delete();
            }
        }

        protected override Task<AcademicTerm> GetDefaultItemAsync()
        {
            var academicYear = this.InputAcademicYear;

            DateTime start = default(DateTime),
                end = default(DateTime);

            bool foundTermDateStart = false;

            // Weekdays are the default; only day-rotation schedules use the year's own day set,
            // falling back to weekdays when that is null.
            var daysOfWeek = DaysOfWeek.Weekdays;

            if (academicYear.Scheduling.IsDayRotation)
            {
                daysOfWeek = academicYear.Scheduling.Days ?? DaysOfWeek.Weekdays;
            }

            if (academicYear.Terms.Any())
            {
                var previousTerm = academicYear.Terms.OrderByDescending(x => x.EndDate).First();
                var remainingYearDuration = academicYear.EndDate - previousTerm.EndDate;

                // If more than 7 days remain after the latest-ending term, the new term starts two
                // weeks after the day following it, and its length is the average inclusive length
                // of the existing terms. Example: one term 1 Sep–20 Dec (111 days) gives a start
                // near 4 Jan and an end about 111 days later, each moved by GetClosestInDays to an
                // allowed day.
                if (remainingYearDuration.TotalDays > 7)
                {
                    double totalTermDurations = academicYear.Terms.Sum(t => (t.EndDate - t.StartDate).TotalDays + 1);

                    start = previousTerm.EndDate.AddDays(1).AddWeeks(2).GetClosestInDays(daysOfWeek);
                    end = start.AddDays(totalTermDurations / academicYear.Terms.Count).GetClosestInDays(daysOfWeek);

                    // The end is clamped to the year's end date.
                    if (end.Date > academicYear.EndDate.Date) end = academicYear.EndDate;

                    foundTermDateStart = true;
                }
            }

            // Fallback when there are no terms or too little of the year is left: the term starts
            // at the year start and runs for a third of the inclusive year length. If that exceeds
            // 90 days, 28 days are taken off first. Example: 365 days gives 121.67, so the length
            // becomes (365 − 28) / 3 ≈ 112.33; a 60-day year gives 20, raised to the 30-day
            // minimum.
            if (!foundTermDateStart)
            {
                var yearDuration = (_inputAcademicYear.EndDate - _inputAcademicYear.StartDate).TotalDays + 1;
                var defaultDuration = yearDuration / 3;

                if (defaultDuration > 90)
                {
                    defaultDuration = (yearDuration - 28) / 3;
                }

                start = _inputAcademicYear.StartDate;
                end = start.AddDays(Math.Max(defaultDuration, 30)).GetClosestInDays(daysOfWeek);

                if (end.Date > academicYear.EndDate.Date) end = academicYear.EndDate;
            }

            return Task.FromResult(new AcademicTerm
            {
                StartDate = start,
                EndDate = end
            });
        }

        protected override Task<AcademicTerm> GetItemAsync(Guid guid)
        {
            // Returns null when no term has the Guid; throws if several share it.
            return Task.FromResult(this._inputAcademicYear.Terms.SingleOrDefault(x => x.Guid == guid));
        }

        protected override void OnInputItemChanged(AcademicTerm oldItem, AcademicTerm newItem)
        {
            base.OnInputItemChanged(oldItem, newItem);

            if (newItem != null)
            {
                // The enforcer takes its allowed days from Scheduling.Days whether or not the year
                // uses day rotation, and gets min and max dates only when a year is loaded.
                var dateRangeEnforcer = new DateRangeEnforcer<AcademicTerm>(
                    newItem,
                    x => x.StartDate,
                    x => x.EndDate
                )
                {
                    AllowedDays = _inputAcademicYear?.Scheduling.Days ?? DaysOfWeek.Weekdays
                };

                if (_inputAcademicYear != null)
                {
                    dateRangeEnforcer.MinDate = _inputAcademicYear.StartDate;
                    dateRangeEnforcer.MaxDate = _inputAcademicYear.EndDate;
                }

                _dateRangeEnforcer = dateRangeEnforcer;
            }
        }
    }
}
