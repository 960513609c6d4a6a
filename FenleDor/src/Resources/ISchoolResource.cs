using System.Collections.Generic;
using System.Threading.Tasks;
using FenleDor.Data;
using FenleDor.Data.Schools;

namespace FenleDor.Resources
{
    /// <summary>
    /// The signed-in user's school as the API shows it, for joining its classes.
    /// </summary>
    public interface ISchoolResource
    {
        Task<IEnumerable<Teacher>> GetTeachersAsync();

        Task<IEnumerable<Subject>> GetSubjectsAsync();

        Task<IEnumerable<Class>> GetClassesForTeachersAsync(IEnumerable<Teacher> teachers, IAcademicSchedule schedule);

        Task<IEnumerable<Class>> GetClassesForSubjectsAsync(IEnumerable<Subject> subjects, IAcademicSchedule schedule);
    }
}
