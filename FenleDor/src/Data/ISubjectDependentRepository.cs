using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenleDor.Data
{
    public interface ISubjectDependentRepository<T> : IRepository<T> where T : SubjectDependentEntity
    {
        /// <summary>
        /// Items in the schedule, through their own schedule or their subject's; all items when
        /// the schedule is null.
        /// </summary>
        Task<IEnumerable<T>> GetByScheduleAsync(IAcademicSchedule schedule);

        Task<IEnumerable<T>> GetBySubjectAsync(Subject subject);
    }
}
