using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenleDor.Scheduling;
using FenleDor.Sync;
using SQLite;
using SQLiteNetExtensionsAsync.Extensions;

namespace FenleDor.Data
{
    /// <summary>
    /// Repository for homework items; every query here skips rows whose DeletedAt is set, and
    /// results from the shared helpers are tied to their subject.
    /// </summary>
    public class TaskRepository : SubjectDependentRepository<Task>, ITaskRepository
    {
        public TaskRepository()
        {

        }

        public TaskRepository(IStorageProvider storageProvider) : base(storageProvider)
        {
                        
        }
       
        public async Task<IEnumerable<Task>> GetForScheduledClassAsync(ScheduledClass sc, bool getOverdueForPastClass = true)
        {
            var today = DateTimeEx.Today;
            var scDate = sc.Date.StartOfDay();

            // Overdue open items are included unless this class is on or before today and has
            // already started and the caller passed false. The non-short-circuit | evaluates both
            // sides, so the time check always runs.
            return await GetAllNonDeletedAsync(!(sc.Date <= today && sc.StartTime < DateTimeEx.Now.TimeOfDay) | getOverdueForPastClass ?
                t => t.SubjectGuid.Equals(sc.Class.SubjectGuid) && (t.DueDate == scDate || (t.Progress < 100 && t.DueDate < today)) :
                t => t.SubjectGuid.Equals(sc.Class.SubjectGuid) && t.DueDate == scDate
            );
        }

        public async Task<TaskCounts> GetCountsForScheduledClassAsync(ScheduledClass sc)
        {
            // The three counts share parameters: ?1 is the subject and ?2 the class date. Complete
            // and Incomplete match that date exactly, while Overdue counts open items due on any
            // earlier day.
            var sql = "SELECT" +
                      " (SELECT COUNT(*) FROM [Tasks] WHERE [DeletedAt] IS NULL AND [SubjectGuid] = ?1 AND [DueDate] = ?2 AND [Progress] = 100) AS [Complete]," +
                      " (SELECT COUNT(*) FROM [Tasks] WHERE [DeletedAt] IS NULL AND [SubjectGuid] = ?1 AND [DueDate]= ?2 AND [Progress] < 100) AS [Incomplete]," +
                      " (SELECT COUNT(*) FROM [Tasks] WHERE [DeletedAt] IS NULL AND [SubjectGuid] = ?1 AND [DueDate] < ?2 AND [Progress] < 100) AS [Overdue]";

            // The query always yields exactly one row of three counts, so Single never sees an
            // empty result. The date is truncated to midnight to match stored due dates.
            return (await DataStore.GetConnection().QueryAsync<TaskCounts>(sql, sc.Subject.Guid, sc.Date.Date)).Single();
        }
        
        public Task<IEnumerable<Task>> GetForExamAsync(Exam exam)
        {
            return GetAllNonDeletedAsync(t => t.ExamGuid == exam.Guid);
        }
        
        public Task<IEnumerable<Task>> GetByDueDateAsync(DateTime dueDate)
        {
            // The time part is dropped, so any moment on a day finds that day's items.
            return GetAllNonDeletedAsync(t => t.DueDate == dueDate.Date);
        }

        /// <summary>
        /// Account for Progress < 100 so if a user completes a task that is incomplete and overdue it doesn't get
        /// shown in the daily agenda just because it has passed.
        /// </summary>
        /// <returns>The by due date async.</returns>
        /// <param name="startDate">Start date.</param>
        /// <param name="endDate">End date.</param>
        public Task<IEnumerable<Task>> GetIncompleteByDueDateAsync(DateTime? startDate, DateTime endDate)
        {
            // With no start date the range is open-ended backwards, and every incomplete item due
            // up to endDate is returned.
            if (startDate != null && endDate < startDate)
            {
                throw new ArgumentOutOfRangeException(nameof(endDate), endDate, "End date must be equal to or greater than now");
            }

            return startDate == null
                ? GetAllNonDeletedAsync(x => x.Progress < 100 && x.DueDate <= endDate)
                : GetAllNonDeletedAsync(x => startDate.Value <= x.DueDate && x.DueDate <= endDate && x.Progress < 100);
        }

        public Task<IEnumerable<Task>> GetByDueDateRangeAsync(DateTime startDate, DateTime endDate)
        {
            if (endDate < startDate)
            {
                throw new ArgumentOutOfRangeException("endDate", endDate, "End date must be equal to or greater than the start date");
            }

            return GetAllNonDeletedAsync(x => startDate <= x.DueDate && x.DueDate <= endDate);
        }

        public System.Threading.Tasks.Task UpdateProgressAsync(Task item)
        {
            return UpdateProgressAsync(new[] { item }, item.Progress);
        }

        /// <summary>
        /// Update progress - WARNING! - This will optimistically will update sync status - before successful sync has been carried out. If required it can be updated to take sync functionality from DeleteListAsync.
        /// </summary>
        /// <returns></returns>
        public async System.Threading.Tasks.Task UpdateProgressAsync(IEnumerable<Task> items, int progress)
        {
            // Progress is a percentage; 100 means complete and sets CompletedAt, and any lower
            // value clears it.
            if (progress < 0 || 100 < progress) throw new ArgumentOutOfRangeException(nameof(progress), "Must be between 0 and 100");

            // The items are materialised once, because they are counted, indexed and enumerated
            // several times below.
            var taskList = (items as IList<Task> ?? items.ToList());
            // An empty input returns before building SQL, which would otherwise contain an empty
            // IN () list.
            if (!taskList.Any()) return;

            var updated = DateTime.UtcNow;
            DateTime? completed = null;

            if (progress == 100)
            {
                completed = updated;
            }

            // The first three slots fill the SET placeholders in order, and the rest fill the IN
            // list. For example, 2 items give 5 parameters and "IN (?,?)".
            object[] param = new object[3 + taskList.Count];
            param[0] = updated;
            param[1] = progress;
            param[2] = completed;

            for (var i = 0; i < taskList.Count; i++)
            {
                var t = taskList[i];

                t.Progress = progress;

                if (completed != null)
                {
                    // An existing completion time is kept unless it equals the last update time,
                    // so re-completing an item whose earlier completion was its last change takes
                    // the new timestamp.
                    if (t.CompletedAt == null || (t.UpdatedAt != null && t.CompletedAt.Value == t.UpdatedAt.Value))
                        t.CompletedAt = completed;
                }
                else t.CompletedAt = null;

                t.UpdatedAt = updated;

                t.Syncify();
                param[3 + i] = t.Guid;
            }

            // The in-memory objects and the database row receive the same values. Rows already
            // soft-deleted are left untouched, although their objects were still changed above.
            await DataStore.GetConnection().ExecuteAsync("UPDATE [Tasks] SET [_needsSyncing] = 1, [UpdatedAt] = ?, [Progress] = ?, [CompletedAt] = CASE WHEN ?3 IS NOT NULL AND [CompletedAt] IS NOT NULL AND ([UpdatedAt] IS NULL OR [CompletedAt] <> [UpdatedAt]) THEN [CompletedAt] ELSE ?3 END WHERE [Guid] IN (" + string.Join(",", taskList.Select(x => "?"))  + ") AND [DeletedAt] IS NULL", param);

            // Sync is started after the write, with the flag already set optimistically.
            TrySync();
        }

        public override async Task<IEnumerable<Task>> GetByQueryTextAsync(string queryText)
        {
            // The search text is wrapped for a substring LIKE match; any % or _ it contains still
            // act as wildcards.
            queryText = "%" + queryText + "%";

            var conn = DataStore.GetConnection();

            // Items whose subject is deleted are excluded, and subject names are matched as well
            // as title and detail.
            var results = await conn.QueryAsync<Task>("SELECT T.* FROM [Tasks] AS T INNER JOIN [Subjects] AS S ON T.SubjectGuid = S.Guid WHERE [S].[DeletedAt] IS NULL AND [T].[DeletedAt] IS NULL AND (S.Name LIKE ?1 OR T.Title LIKE ?1 OR T.Detail LIKE ?1)", queryText);

            await conn.SetChildrenAsync(results);

            return results.AsEnumerable();
        }

        /// <summary>
        /// Checks whether task <paramref name="a"/> is a potential conflict of task <paramref name="b"/>.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// If task <paramref name="a"/> is updated to have the same data as task <paramref name="b"/> (excluding
        /// <see cref="Task.Guid"/>) then this method would return <see langword="true"/>. Other examples of returning
        /// <see langword="true"/> would be if task <paramref name="a"/> is within the same subject, due day and has the
        /// same properties.
        /// </remarks>
        public override bool CheckForConflict(Task a, Task b)
        {
            // The same item is never a conflict with itself.
            if (a.Guid == b.Guid) return false;

            // Simple comparators first, do expensive last
            if (a.SubjectGuid.Equals(b.SubjectGuid) && a.DueDate == b.DueDate)
            {
                // Ignore detail which is less likely to be the same
                return a.Title == b.Title;
            }

            return false;
        }
    }
}
