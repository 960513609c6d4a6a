/*
 * A bindable subject entity with a name, a colour and an optional year and term. The year and term
 * are foreign keys, each mirrored by a ManyToOne navigation property. Setting Year or Term also
 * updates its Guid and notifies Schedule, which prefers the term over the year. A subject with a
 * SchoolId counts as from a school and can then be edited only by teachers.
 */
using System;
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace FenleDor.Data
{
    /// <summary>
    /// A subject, limited to an academic year or term when one is set, sorted by name.
    /// </summary>
    [JsonObject, Table("Subjects")]
    public class Subject : BaseUserEntity, IScheduleRestrictable, IComparable<Subject>
    {
        private string _name;

        [JsonProperty("name"), Validation.Required, Validation.StringLength(MaxLength = 40)]
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private string _color;

        [JsonProperty("color")]
        public string Color
        {
            get => _color;
            set => SetProperty(ref _color, value);
        }

        private Guid? _yearGuid;

        [JsonProperty("year_guid"), ForeignKey(typeof(AcademicYear))]
        public Guid? YearGuid
        {
            get => _yearGuid;
            set => SetProperty(ref _yearGuid, value);
        }

        private Guid? _termGuid;

        [JsonProperty("term_guid"), ForeignKey(typeof(AcademicTerm))]
        public Guid? TermGuid
        {
            get => _termGuid;
            set => SetProperty(ref _termGuid, value);
        }

        private AcademicYear _year;

        [JsonIgnore, ManyToOne]
        public AcademicYear Year
        {
            get => _year;
            set
            {
                // SetProperty returns false when the value is unchanged, so the Guid update and
                // the Schedule notice follow only real changes.
                if (!SetProperty(ref _year, value)) return;

                // Setting the year to null also clears YearGuid.
                YearGuid = value?.Guid;
                RaisePropertyChanged(() => Schedule);
            }
        }

        private AcademicTerm _term;

        [JsonIgnore, ManyToOne]
        public AcademicTerm Term
        {
            get => _term;
            set
            {
                if (!SetProperty(ref _term, value)) return;

                TermGuid = value?.Guid;
                RaisePropertyChanged(() => Schedule);
            }
        }

        /// <summary>
        /// Ignore keeps this out of the table. The term Guid wins, so a subject with both a year
        /// and a term belongs to the term.
        /// </summary>
        [JsonIgnore, Ignore]
        public Guid? ScheduleGuid => TermGuid ?? YearGuid;

        /// <summary>
        /// This reads the navigation properties, so it is null when neither the year nor the term
        /// is loaded, even if their Guids are set.
        /// </summary>
        [JsonIgnore]
        public IAcademicSchedule Schedule => (IAcademicSchedule)Term ?? Year;

        [JsonIgnore]
        public bool IsFromSchool => SchoolId.HasValue;

        /// <summary>
        /// Subjects a school provides are edited by teachers only.
        /// </summary>
        public bool CanBeEditedBy(User user)
        {
            return !IsFromSchool || (user != null && user.IsTeacher);
        }

        public int CompareTo(Subject other)
        {
            // Any subject sorts after null, and names compare in the current culture ignoring
            // case, so "maths" and "Maths" tie.
            return other == null ? 1 : string.Compare(Name, other.Name, StringComparison.CurrentCultureIgnoreCase);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
