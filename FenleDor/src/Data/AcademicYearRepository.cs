/*
 * Reads of years drop soft-deleted terms and holidays, sort both by start date and point each term
 * back at its year. Saving a year gives its terms their entity fields, and an update also
 * soft-deletes stored terms no longer in its collection. Schedule lookups flatten each year into
 * itself followed by its terms. Holidays are read and written directly through DataStore, with
 * overlaps checked only against holidays of the same year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenleDor.Sync;

namespace FenleDor.Data
{
    /// <summary>
    /// Academic years with their terms and holidays. Years, and holidays of one year, conflict
    /// when their dates overlap; terms removed from a year are deleted softly when it is saved, and
    /// a deleted year takes its terms and holidays with it.
    /// </summary>
    public class AcademicYearRepository : Repository<AcademicYear>, IAcademicYearRepository
    {
        public AcademicYearRepository()
        {
        }

        public AcademicYearRepository(IStorageProvider storageProvider) : base(storageProvider)
        {
        }

        public override async Task<AcademicYear> GetAsync(Guid guid)
        {
            // A missing year stays null, since WithoutDeletedChildren returns null for null.
            return WithoutDeletedChildren(await base.GetAsync(guid));
        }

        public override async Task<IEnumerable<AcademicYear>> GetAllNonDeletedAsync()
        {
            return (await base.GetAllNonDeletedAsync()).Select(WithoutDeletedChildren).ToList();
        }

        public override async Task<IEnumerable<AcademicYear>> GetAllNonDeletedAsync(Expression<Func<AcademicYear, bool>> filter)
        {
            return (await base.GetAllNonDeletedAsync(filter)).Select(WithoutDeletedChildren).ToList();
        }

        private static AcademicYear WithoutDeletedChildren(AcademicYear year)
        {
            if (year == null) return null;

            // Both collections are replaced rather than filtered in place.
            year.Terms = year.Terms.ExcludeDeleted().OrderBy(x => x.StartDate).ToObservableCollection();
            year.Holidays = year.Holidays.ExcludeDeleted().OrderBy(x => x.StartDate).ToObservableCollection();
            // Setting Year also sets YearGuid, so every returned term carries its year's Guid.
            year.Terms.Apply(x => x.Year = year);

            return year;
        }

        public override Task<IEnumerable<AcademicYear>> GetByQueryTextAsync(string queryText)
        {
            return GetAllNonDeletedAsync(x => x.Name.Contains(queryText));
        }

        public override bool CheckForConflict(AcademicYear a, AcademicYear b)
        {
            // A year never conflicts with itself, so saving an existing year with unchanged dates
            // passes.
            return a.Guid != b.Guid && a.Overlaps(b);
        }

        protected override System.Threading.Tasks.Task OnAdding(AcademicYear item)
        {
            PrepareTerms(item);

            return base.OnAdding(item);
        }

        protected override async System.Threading.Tasks.Task OnUpdating(AcademicYear item)
        {
            PrepareTerms(item);

            // PrepareTerms has already run, so new terms have their Guids and count as kept.
            var kept = item.Terms.Select(x => x.Guid).ToList();
            var yearGuid = item.Guid;
            // Example: terms A, B and C are stored and Terms now holds A and C, so only B is
            // marked deleted and stored.
            var removed = (await DataStore.GetAsync<AcademicTerm>(x => x.YearGuid == yearGuid && x.DeletedAt == null))
                .Where(x => !kept.Contains(x.Guid)).ToList();

            if (removed.Any())
            {
                removed.Apply(x =>
                {
                    x.DeletedAt = DateTime.UtcNow;
                    x.Syncify();
                });

                await DataStore.UpdateAsync(removed);
            }
        }

        /// <summary>
        /// The year's terms and holidays are deleted with it; the update stores them.
        /// </summary>
        public override System.Threading.Tasks.Task DeleteAsync(AcademicYear item)
        {
            // Children already deleted are skipped, so their DeletedAt stays as it was.
            foreach (var child in item.Terms.Cast<BaseEntity>().Concat(item.Holidays).ExcludeDeleted())
            {
                child.DeletedAt = DateTime.UtcNow;
                child.Syncify();
            }

            return base.DeleteAsync(item);
        }

        /// <summary>
        /// Terms are stored with their year, so they get the entity fields here.
        /// </summary>
        private static void PrepareTerms(AcademicYear year)
        {
            foreach (var term in year.Terms)
            {
                // An empty Guid marks a term not yet stored: it gets a Guid, a creation time and
                // the current user as owner.
                if (term.Guid.IsEmpty())
                {
                    term.Guid = Guid.NewGuid();
                    term.CreatedAt = DateTime.UtcNow;
                    term.UserId = User.Current.Id;
                }
                else
                {
                    term.UpdatedAt = DateTime.UtcNow;
                }

                term.Syncify();
            }
        }

        public async Task<IAcademicSchedule> GetSchedule(Guid guid)
        {
            var years = await GetAllNonDeletedAsync();

            return years.SelectMany(Schedules).FirstOrDefault(x => x.Guid == guid);
        }

        public async Task<IAcademicSchedule> GetCurrentScheduleAsync()
        {
            var years = await GetAllNonDeletedAsync();

            // A current term wins over its current year; terms are searched in year order, each
            // year's terms by start date.
            return years.SelectMany(x => x.Terms).FirstOrDefault(x => x.IsCurrent)
                ?? (IAcademicSchedule)years.FirstOrDefault(x => x.IsCurrent);
        }

        public async Task<IAcademicSchedule> GetClosestScheduleToCurrentAsync()
        {
            // When no term or year holds today, the nearest schedule by date is used.
            return await GetCurrentScheduleAsync() ?? await GetClosestScheduleToDateAsync(DateTimeEx.Today);
        }

        /// <summary>
        /// The term containing the day, else the year containing it, else the schedule whose
        /// dates are nearest to it.
        /// </summary>
        public async Task<IAcademicSchedule> GetClosestScheduleToDateAsync(DateTime date)
        {
            var schedules = (await GetAllNonDeletedAsync()).SelectMany(Schedules).ToList();

            return schedules.FirstOrDefault(x => x is AcademicTerm && Contains(x, date))
                ?? schedules.FirstOrDefault(x => Contains(x, date))
                ?? Closest(schedules, date);
        }

        public async Task<IAcademicSchedule> GetClosestToCurrentAsync()
        {
            // Only years are ranked here, never terms.
            return Closest((await GetAllNonDeletedAsync()).ToList<IAcademicSchedule>(), DateTimeEx.Today);
        }

        private static IEnumerable<IAcademicSchedule> Schedules(AcademicYear year)
        {
            return new IAcademicSchedule[] { year }.Concat(year.Terms);
        }

        private static bool Contains(IAcademicSchedule schedule, DateTime date)
        {
            return schedule.StartDate.Date <= date.Date && date.Date <= schedule.EndDate.Date;
        }

        private static IAcademicSchedule Closest(IEnumerable<IAcademicSchedule> schedules, DateTime date)
        {
            // A schedule holding the date scores 0, others the days to their nearer end: 3 days
            // before a start and 200 after an end scores 3. Ties keep list order; no schedules
            // gives null.
            return schedules
                .OrderBy(x => Contains(x, date) ? 0 : Math.Min(Math.Abs((x.StartDate.Date - date.Date).TotalDays), Math.Abs((x.EndDate.Date - date.Date).TotalDays)))
                .FirstOrDefault();
        }

        public Task<IEnumerable<Holiday>> GetHolidaysAsync(Guid yearGuid)
        {
            return DataStore.GetAsync<Holiday>(x => x.YearGuid == yearGuid && x.DeletedAt == null);
        }

        public async Task<Holiday> GetHolidayForDate(DateTime date)
        {
            var day = date.Date;

            // Only the day counts, not the time; holidays of every year are searched, and the
            // first match is returned.
            return (await DataStore.GetAsync<Holiday>(x => x.DeletedAt == null && x.StartDate <= day && day <= x.EndDate)).FirstOrDefault();
        }

        public async System.Threading.Tasks.Task AddOrUpdateHolidayAsync(AcademicYear year, Holiday holiday)
        {
            // The holiday itself is left out, so editing it without moving its dates raises no
            // conflict.
            var conflicts = (await GetHolidaysAsync(year.Guid)).Where(x => x.Guid != holiday.Guid && x.Overlaps(holiday)).ToList();

            if (conflicts.Any())
            {
                throw new ItemConflictException<Holiday>(conflicts);
            }

            // Set before the branch, so new and existing holidays alike are stored under this
            // year.
            holiday.YearGuid = year.Guid;
            holiday.Syncify();

            if (holiday.Guid.IsEmpty())
            {
                holiday.Guid = Guid.NewGuid();
                holiday.CreatedAt = DateTime.UtcNow;
                holiday.UserId = User.Current.Id;

                await DataStore.AddAsync(holiday);
            }
            else
            {
                holiday.UpdatedAt = DateTime.UtcNow;

                await DataStore.UpdateAsync(holiday);
            }

            TrySync();
        }

        public async System.Threading.Tasks.Task DeleteHolidayAsync(Holiday holiday)
        {
            // A holiday already deleted is neither stored again nor synced.
            if (holiday.DeletedAt != null) return;

            holiday.DeletedAt = DateTime.UtcNow;
            holiday.Syncify();

            await DataStore.UpdateAsync(holiday);

            TrySync();
        }
    }
}
