/*
 * Stores classes and answers questions about them. Counts by year, term and schedule go through
 * DataStore, and a day's scheduled occurrences come from the agenda scheduler resolved from the
 * MvvmCross container. Exam conflicts and a task's classes are both filtered from one day's
 * scheduled classes. Joining saves the distinct subjects before the classes, and only one-off
 * classes are compared for conflicts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenleDor.Data.Schools;
using FenleDor.Net;
using FenleDor.Scheduling;
using MvvmCross;

namespace FenleDor.Data
{
    /// <summary>
    /// Classes, stored with their times; two one-off classes on the same day whose times overlap
    /// conflict.
    /// </summary>
    public class ClassRepository : SubjectDependentRepository<Class>, IClassRepository
    {
        public ClassRepository()
        {
        }

        public ClassRepository(IStorageProvider storageProvider) : base(storageProvider)
        {
        }

        public async Task<bool> AnyClassesForYearHaveTerm(AcademicYear year)
        {
            var yearGuid = year.Guid;

            return await DataStore.CountAsync<Class>(x => x.DeletedAt == null && x.YearGuid == yearGuid && x.TermGuid != null) > 0;
        }

        public async Task<bool> HasClassesWithoutSchedule()
        {
            // A non-deleted class with neither a year nor a term counts as unscheduled.
            return await DataStore.CountAsync<Class>(x => x.DeletedAt == null && x.YearGuid == null && x.TermGuid == null) > 0;
        }

        public async Task<IEnumerable<ScheduledClass>> GetConflictsForExamAsync(Exam exam)
        {
            // Example: an exam at 09:00 for 90 minutes ends at 10:30, so a class from 10:00 to
            // 11:00 that day overlaps (10:00 < 10:30 and 09:00 < 11:00), while a class starting at
            // 10:30 does not.
            var examEnd = exam.Date.AddMinutes(exam.Duration);

            return (await GetScheduledClassesAsync(exam.Date))
                .Where(x => x.Date.Add(x.StartTime) < examEnd && exam.Date < x.Date.Add(x.EndTime))
                .ToList();
        }

        public async Task<IEnumerable<ScheduledClass>> GetForTaskAsync(Task task)
        {
            return (await GetScheduledClassesAsync(task.DueDate)).Where(x => x.Class.SubjectGuid == task.SubjectGuid).ToList();
        }

        private async Task<IEnumerable<ScheduledClass>> GetScheduledClassesAsync(DateTime date)
        {
            // The time of day is dropped so that the whole day's entries come back.
            var entries = await Mvx.IoCProvider.Resolve<IAgendaScheduler>().GetForDateAsync(date.Date);

            // The cast relies on entries flagged IsClass carrying a ScheduledClass in Base.
            return entries.Where(x => x.IsClass).Select(x => (ScheduledClass)x.Base);
        }

        public Task<IEnumerable<Student>> GetStudentsAsync(Class cls, CancellationToken cancellationToken)
        {
            return Mvx.IoCProvider.Resolve<IHttpApiClient>()
                .GetAsync<IEnumerable<Student>>($"schools/{cls.SchoolId}/classes/{cls.Guid}/students")
                .WaitAsync(cancellationToken);
        }

        /// <summary>
        /// Stores school classes, and their subjects, as the user's own; sync then tells the
        /// server the user joined them.
        /// </summary>
        public async System.Threading.Tasks.Task Join(List<Class> classes)
        {
            // Subjects are deduplicated by Guid, keeping the first one seen, and saved before the
            // classes; classes with a null Subject add none.
            var subjects = classes.Where(x => x.Subject != null).Select(x => x.Subject).GroupBy(x => x.Guid).Select(x => x.First()).ToList();

            using (var subjectRepository = new SubjectRepository())
            {
                await subjectRepository.AddOrUpdateAsync(subjects);
            }

            await AddOrUpdateAsync(classes);
        }

        public System.Threading.Tasks.Task Leave(Class cls)
        {
            return DeleteAsync(cls);
        }

        public override Task<IEnumerable<Class>> GetByQueryTextAsync(string queryText)
        {
            return GetByQueryTextAsync(queryText, nameof(Class.Module), nameof(Class.Room), nameof(Class.Building), "Tutor");
        }

        public override bool CheckForConflict(Class a, Class b)
        {
            // A class never conflicts with itself, matched by Guid, and recurring classes never
            // conflict here. Ranges that only touch, such as 09:00-10:00 and 10:00-11:00, do not
            // overlap.
            return a.Guid != b.Guid && a.IsOneOff && b.IsOneOff && a.Date?.Date == b.Date?.Date
                && a.StartTime < b.EndTime && b.StartTime < a.EndTime;
        }
    }
}
