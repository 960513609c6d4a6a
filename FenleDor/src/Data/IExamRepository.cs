using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenleDor.Data
{
    public interface IExamRepository : ISubjectDependentRepository<Exam>
    {
        /// <summary>
        /// Exams of the subject starting at or after <paramref name="startDate"/> and, when given,
        /// at or before <paramref name="endDate"/>.
        /// </summary>
        Task<IEnumerable<Exam>> GetBySubjectGuidAndDateRangeAsync(Guid subjectGuid, DateTime startDate, DateTime? endDate);

        Task<IEnumerable<Exam>> GetForDateRangeAsync(DateTime startDate, DateTime endDate);
    }
}
