/*
 * Queries exams by subject and date range, by search text and by overlapping times, building on
 * the subject-dependent repository base.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenleDor.Data
{
    /// <summary>
    /// Exams; two exams whose times overlap conflict.
    /// </summary>
    public class ExamRepository : SubjectDependentRepository<Exam>, IExamRepository
    {
        public ExamRepository()
        {
        }

        public ExamRepository(IStorageProvider storageProvider) : base(storageProvider)
        {
        }

        public Task<IEnumerable<Exam>> GetBySubjectGuidAndDateRangeAsync(Guid subjectGuid, DateTime startDate, DateTime? endDate)
        {
            // With no end date the range is open and runs to DateTime.MaxValue. Both bounds are
            // inclusive and are compared with the exam's start only.
            var end = endDate ?? DateTime.MaxValue;

            return GetAllNonDeletedAsync(x => x.SubjectGuid == subjectGuid && startDate <= x.Date && x.Date <= end);
        }

        public Task<IEnumerable<Exam>> GetForDateRangeAsync(DateTime startDate, DateTime endDate)
        {
            return GetAllNonDeletedAsync(x => startDate <= x.Date && x.Date <= endDate);
        }

        public override Task<IEnumerable<Exam>> GetByQueryTextAsync(string queryText)
        {
            return GetByQueryTextAsync(queryText, nameof(Exam.Module), nameof(Exam.Room), nameof(Exam.Seat));
        }

        public override bool CheckForConflict(Exam a, Exam b)
        {
            // End times are computed from Duration in minutes. Exams that only touch, one ending
            // as the next starts, do not conflict, and an exam never conflicts with its own stored
            // copy.
            return a.Guid != b.Guid
                && a.Date < b.Date.AddMinutes(b.Duration) && b.Date < a.Date.AddMinutes(a.Duration);
        }
    }
}
