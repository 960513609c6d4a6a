using System;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace FenleDor.Data
{
    /// <summary>
    /// An academic year with its terms, holidays and scheduling; the scheduling is stored as JSON
    /// in one column, while terms and holidays are rows (and sync tables) of their own.
    /// </summary>
    [JsonObject, Table("AcademicYears")]
    public class AcademicYear : DateRangeEntity, IAcademicSchedule
    {
        private ObservableCollection<AcademicTerm> _terms = new ObservableCollection<AcademicTerm>();

        [JsonIgnore, OneToMany]
        public ObservableCollection<AcademicTerm> Terms
        {
            get => _terms;
            set => SetProperty(ref _terms, value);
        }

        private ObservableCollection<Holiday> _holidays = new ObservableCollection<Holiday>();

        [JsonIgnore, OneToMany]
        public ObservableCollection<Holiday> Holidays
        {
            get => _holidays;
            set => SetProperty(ref _holidays, value);
        }

        private AcademicYearScheduling _scheduling = new AcademicYearScheduling();

        [JsonProperty("scheduling"), Ignore]
        public AcademicYearScheduling Scheduling
        {
            get => _scheduling;
            set => SetProperty(ref _scheduling, value);
        }

        [JsonIgnore, Column("Scheduling")]
        public string SchedulingJson
        {
            get => Scheduling != null ? JsonConvert.SerializeObject(Scheduling) : null;
            set => Scheduling = value != null ? JsonConvert.DeserializeObject<AcademicYearScheduling>(value) : null;
        }

        [JsonIgnore]
        public bool IsFromSchool => SchoolId.HasValue;

        /// <summary>
        /// A year from a school is edited only by the teacher who owns it.
        /// </summary>
        public bool CanBeEditedBy(User user)
        {
            return !IsFromSchool || (user != null && user.IsTeacher && UserId == user.Id);
        }

        public void AddTerm(AcademicTerm term)
        {
            term.Year = this;
            Terms.Add(term);
        }

        public void RemoveTerm(Guid termGuid)
        {
            Terms.RemoveAll(x => x.Guid == termGuid);
        }

        public bool EqualsRecursive(IAcademicSchedule other)
        {
            return other is AcademicYear year ? year.Guid == Guid : other is AcademicTerm term && term.YearGuid == Guid;
        }
    }
}
