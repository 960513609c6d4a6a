/*
 * Carries a sync's results to listeners. SetModified fills a per-type store of entities, the typed
 * properties read from it, and the flags derive from those. UserModified follows User, which stays
 * null unless a user was set, while UserSettingsModified is set on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenleDor.Data;

namespace FenleDor.Sync
{
    /// <summary>
    /// What a sync brought from the API: the rows other devices changed and, when it changed, the
    /// user.
    /// </summary>
    public class SyncCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Keyed by the type given to SetModified; a second call for the same type replaces the
        /// earlier list.
        /// </summary>
        private readonly Dictionary<Type, List<BaseEntity>> _modified = new Dictionary<Type, List<BaseEntity>>();

        public User User { get; set; }

        public bool UserModified => User != null;

        public bool UserSettingsModified { get; set; }

        public IEnumerable<Subject> ModifiedSubjects => GetModified<Subject>();
        public IEnumerable<Class> ModifiedClasses => GetModified<Class>();
        public IEnumerable<Task> ModifiedTasks => GetModified<Task>();
        public IEnumerable<Exam> ModifiedExams => GetModified<Exam>();
        public IEnumerable<Holiday> ModifiedHolidays => GetModified<Holiday>();

        public bool SubjectsModified => ModifiedSubjects.Any();
        public bool ClassesModified => ModifiedClasses.Any();
        public bool TasksModified => ModifiedTasks.Any();
        public bool ExamsModified => ModifiedExams.Any();
        public bool HolidaysModified => ModifiedHolidays.Any();
        /// <summary>
        /// A change to a term alone also counts as a year change.
        /// </summary>
        public bool AcademicYearsModified => GetModified<AcademicYear>().Any() || GetModified<AcademicTerm>().Any();

        /// <summary>
        /// An empty list stored for a type does not count, and User is not considered here.
        /// </summary>
        public bool HasAnyUserDataChanged => _modified.Values.Any(x => x.Any());

        public void SetModified<T>(IEnumerable<T> items) where T : BaseEntity
        {
            // ToList copies the items, so the stored list no longer depends on the caller's lazy
            // sequence.
            _modified[typeof(T)] = items.Cast<BaseEntity>().ToList();
        }

        public IEnumerable<T> GetModified<T>() where T : BaseEntity
        {
            // A type never set gives an empty sequence, not null, so the Any-based flags need no
            // null check.
            return _modified.TryGetValue(typeof(T), out var items) ? items.Cast<T>() : Enumerable.Empty<T>();
        }
    }
}
