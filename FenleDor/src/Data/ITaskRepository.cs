/*
 * Task storage with queries tied to other parts of the schedule. It finds tasks for a scheduled
 * class or an exam, tasks by due date or due-date range, and incomplete tasks up to a date with an
 * optional start. It also updates progress for one task, or for many at a given value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenleDor.Scheduling;

namespace FenleDor.Data
{
    public interface ITaskRepository : ISubjectDependentRepository<Task>
    {
        Task<IEnumerable<Task>> GetForScheduledClassAsync(ScheduledClass sc, bool getOverdueForPastClass = true);

        Task<TaskCounts> GetCountsForScheduledClassAsync(ScheduledClass sc);

        Task<IEnumerable<Task>> GetForExamAsync(Exam exam);

        Task<IEnumerable<Task>> GetByDueDateAsync(DateTime dueDate);

        Task<IEnumerable<Task>> GetIncompleteByDueDateAsync(DateTime? startDate, DateTime endDate);

        Task<IEnumerable<Task>> GetByDueDateRangeAsync(DateTime startDate, DateTime endDate);

        System.Threading.Tasks.Task UpdateProgressAsync(Task item);

        System.Threading.Tasks.Task UpdateProgressAsync(IEnumerable<Task> items, int progress);
    }
}
