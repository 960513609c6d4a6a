using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenleDor.Data.Schools;
using FenleDor.Scheduling;

namespace FenleDor.Data
{
    public interface IClassRepository : ISubjectDependentRepository<Class>
    {
        Task<bool> AnyClassesForYearHaveTerm(AcademicYear year);

        /// <summary>
        /// The scheduled classes that overlap the exam.
        /// </summary>
        Task<IEnumerable<ScheduledClass>> GetConflictsForExamAsync(Exam exam);

        /// <summary>
        /// The scheduled classes of the task's subject on its due date.
        /// </summary>
        Task<IEnumerable<ScheduledClass>> GetForTaskAsync(Task task);

        /// <summary>
        /// The students who joined a school class, from the server.
        /// </summary>
        Task<IEnumerable<Student>> GetStudentsAsync(Class cls, CancellationToken cancellationToken);

        Task<bool> HasClassesWithoutSchedule();
    }
}
