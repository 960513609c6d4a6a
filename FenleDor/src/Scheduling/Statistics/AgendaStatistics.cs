/*
 * Summarises one moment of the agenda: how many classes and exams have ended or are still to come,
 * task counts by state, and the day's holiday. ForDateAsync resolves the agenda scheduler from the
 * MvvmCross container, loads the day, gathers that day's subjects, queries tasks from a repository
 * over the given storage provider and fills the counters. The nested statistics objects are
 * created lazily, so counters can be set without null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenleDor.Data;
using Newtonsoft.Json;
using MvvmCross;

namespace FenleDor.Scheduling.Statistics
{
    public class AgendaStatistics
    {
        [JsonObject]
        public class SchedulableEntryStatistics
        {
            [JsonProperty("remaining")]
            public int Remaining { get; set; }

            [JsonProperty("attended")]
            public int Attended { get; set; }

            /// <summary>
            /// Derived from the two counts, so it is written to JSON but never stored.
            /// </summary>
            [JsonProperty("total")]
            public int Total => Remaining + Attended;
        }

        [JsonObject]
        public class TasksStatistics
        {
            [JsonProperty("overdue")]
            public int Overdue { get; set; }

            [JsonProperty("incomplete")]
            public int Incomplete { get; set; }

            [JsonProperty("complete")]
            public int Complete { get; set; }

            [JsonProperty("total")]
            public int Total => Overdue + Incomplete + Complete;
        }

        public DateTime ForDate { get; set; }

        public bool IsHoliday { get; private set; }

        public Holiday Holiday { get; private set; }

        private SchedulableEntryStatistics _classes;

        public SchedulableEntryStatistics Classes
        {
            // A null backing field, including one left by assigning null, is replaced with a
            // zeroed instance on the next read.
            get { return _classes ?? (_classes = new SchedulableEntryStatistics()); }
            set { _classes = value; }
        }

        private TasksStatistics _tasks;

        public TasksStatistics Tasks
        {
            get { return _tasks ?? (_tasks = new TasksStatistics()); }
            set { _tasks = value; }
        }

        private SchedulableEntryStatistics _exams;

        public SchedulableEntryStatistics Exams
        {
            get { return _exams ?? (_exams = new SchedulableEntryStatistics()); }
            set { _exams = value; }
        }

        public AgendaStatistics(DateTime forDate)
        {
            this.ForDate = forDate;
        }

        public static async Task<AgendaStatistics> ForDateAsync(DateTime d, IStorageProvider storageProvider)
        {
            var statistics = new AgendaStatistics(d);

            var scheduler = Mvx.IoCProvider.Resolve<IAgendaScheduler>();

            var day = await scheduler.GetDayForDateAsync(d, AgendaSchedulerOptions.None);

            // Distinct guids of subjects with an entry that day, used below to pull in outstanding
            // tasks for those subjects.
            var subjectGuids = day.Entries.Select(x => x.Base.Subject.Guid).Distinct().ToList();

            List<Data.Task> tasks;

            using (var taskRepo = new TaskRepository(storageProvider))
            {
                // The first clause matches d's date only, while the second keeps tasks due at or
                // before the full moment d; ToList runs inside the using block, so results are
                // enumerated before the repository is disposed.
                tasks = (await taskRepo.GetAllNonDeletedAsync(t =>
                    // 1. Tasks due on given day
                    (t.DueDate == d.Date)
                    // 2. Incomplete tasks that are/were due and are part of subjects
                    //    that have classes in given day.
                    || (
                        (subjectGuids.Contains(t.SubjectGuid))
                        && (t.Progress < 100)
                        && (t.DueDate <= d)
                    )
                    ))
                .ToList();
            }

            statistics.IsHoliday = day.IsHoliday;
            statistics.Holiday = day.Holiday;

            // Both comparisons are strict: with d at 10:30, a class ending 10:00 is attended, one
            // ending 11:00 remaining, and one ending exactly 10:30 in neither, so Total can fall
            // short of the day's classes.
            statistics.Classes.Attended = day.Entries.Count(x => x.Type == AgendaEntryType.Class && x.EndTime < d);
            statistics.Classes.Remaining = day.Entries.Count(x => x.Type == AgendaEntryType.Class && d < x.EndTime);

            statistics.Exams.Attended = day.Entries.Count(x => x.Type == AgendaEntryType.Exam && x.EndTime < d);
            statistics.Exams.Remaining = day.Entries.Count(x => x.Type == AgendaEntryType.Exam && d < x.EndTime);

            // Each count applies its own predicate to the same list, and Total adds the three as
            // they stand.
            statistics.Tasks.Overdue = tasks.Count(t => t.IsOverdue);
            statistics.Tasks.Complete = tasks.Count(t => t.IsComplete);
            statistics.Tasks.Incomplete = tasks.Count(t => t.IsIncomplete);

            return statistics;
        }
    }
}
