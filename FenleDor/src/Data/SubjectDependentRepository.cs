/*
 * Adds subject-aware queries to the base repository for entities that belong to a subject.
 * Schedule and subject queries load the non-deleted items through the base repository. Schedule
 * queries then filter in memory by the item's or the subject's schedule. Text search runs one SQL
 * join with the Subjects table and then sets the relations of the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLiteNetExtensionsAsync.Extensions;

namespace FenleDor.Data
{
    /// <summary>
    /// Repository of items that belong to a subject; items of a deleted subject are left out of
    /// schedule and text queries.
    /// </summary>
    public abstract class SubjectDependentRepository<T> : Repository<T>, ISubjectDependentRepository<T>
        where T : SubjectDependentEntity, new()
    {
        protected SubjectDependentRepository()
        {
        }

        protected SubjectDependentRepository(IStorageProvider storageProvider) : base(storageProvider)
        {
        }

        public virtual async Task<IEnumerable<T>> GetByScheduleAsync(IAcademicSchedule schedule)
        {
            var items = await GetAllNonDeletedAsync();

            // Items whose subject is not loaded or is soft-deleted are dropped. An item that
            // restricts its own schedule decides by its own ScheduleGuid; when it has none, its
            // subject's term or year is tested instead.
            return items.Where(x => x.Subject != null && x.Subject.DeletedAt == null
                && schedule.Includes((x as IScheduleRestrictable)?.ScheduleGuid ?? x.Subject.ScheduleGuid)).ToList();
        }

        public virtual Task<IEnumerable<T>> GetBySubjectAsync(Subject subject)
        {
            var subjectGuid = subject.Guid;

            return GetAllNonDeletedAsync(x => x.SubjectGuid == subjectGuid);
        }

        /// <summary>
        /// Items whose subject name or one of <paramref name="columns"/> contains the text.
        /// </summary>
        protected async Task<IEnumerable<T>> GetByQueryTextAsync(string queryText, params string[] columns)
        {
            var conn = DataStore.GetConnection();
            var table = conn.GetConnection().GetMapping<T>().TableName;
            // Every column becomes I.[column] LIKE ?1, and all of them reuse the one bound
            // parameter. Callers pass at least one column, since an empty list would leave "OR )"
            // in the SQL.
            var matches = string.Join(" OR ", columns.Select(c => $"I.[{c}] LIKE ?1"));

            // The text is wrapped in % so it matches anywhere, and SQLite's LIKE ignores the case
            // of ASCII letters.
            var results = await conn.QueryAsync<T>(
                $"SELECT I.* FROM [{table}] AS I INNER JOIN [Subjects] AS S ON I.SubjectGuid = S.Guid WHERE S.[DeletedAt] IS NULL AND I.[DeletedAt] IS NULL AND (S.Name LIKE ?1 OR {matches})",
                "%" + queryText + "%");

            await conn.SetChildrenAsync(results);

            return results;
        }
    }
}
