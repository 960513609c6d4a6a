using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenleDor.Data
{
    /// <summary>
    /// Subjects, sorted into schedules by their year or term.
    /// </summary>
    public class SubjectRepository : Repository<Subject>, ISubjectRepository
    {
        public SubjectRepository()
        {
        }

        public SubjectRepository(IStorageProvider storageProvider) : base(storageProvider)
        {
        }

        public async Task<IEnumerable<Subject>> GetByScheduleAsync(IAcademicSchedule schedule)
        {
            return (await GetAllNonDeletedAsync()).Where(x => schedule.Includes(x.ScheduleGuid)).ToList();
        }

        public override Task<IEnumerable<Subject>> GetByQueryTextAsync(string queryText)
        {
            return GetAllNonDeletedAsync(x => x.Name.Contains(queryText));
        }

        /// <summary>
        /// Same name in the same year, where a year-long subject clashes with one of any term.
        /// </summary>
        public override bool CheckForConflict(Subject a, Subject b)
        {
            return a.Guid != b.Guid && a.YearGuid == b.YearGuid
                && (a.TermGuid == null || b.TermGuid == null || a.TermGuid == b.TermGuid)
                && string.Equals(a.Name?.Trim(), b.Name?.Trim(), System.StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
