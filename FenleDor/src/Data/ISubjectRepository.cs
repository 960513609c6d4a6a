/*
 * Subject storage, plus a lookup of subjects filtered by an academic year or term.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenleDor.Data
{
    public interface ISubjectRepository : IRepository<Subject>
    {
        Task<IEnumerable<Subject>> GetByScheduleAsync(IAcademicSchedule schedule);
    }
}
