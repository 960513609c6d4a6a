/*
 * Models a timetable class that is either a one-off lesson, with a date and start and end times,
 * or a recurring lesson, with a list of ClassTime entries and optional start and end dates.
 * Setters raise change notifications for their own property and for every derived property that
 * reads it, such as Title, Location, Time, Schedule and the effective dates. The schedule is
 * resolved through a chain: the term id wins over the year id, and with neither set the subject's
 * schedule is used. Purge clears fields that do not apply to the current type, the scheduling
 * checks test dates against the effective range, and CompareTo orders classes by subject, type,
 * first time and start date.
 */
using FenleDor.Data.Settings;
using FenleDor.Data.Validation;
using FenleDor.Globalization;
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Diag = System.Diagnostics;
using DateTimeFormat = FenleDor.Globalization.DateTimeFormat;

namespace FenleDor.Data
{
    [Diag.DebuggerDisplay("{Title}")]
    [JsonObject, DataContract, Table("Classes")]
    public class Class : SubjectDependentEntity, IScheduleRestrictable, IComparable<Class>, IComparable
    {
        #region Constants
        
        [JsonIgnore]
        public const int MinimumClassLength = 5;

        /// <summary>
        /// Validation group names: each Required attribute below lists the groups it applies in, so
        /// a field can be mandatory for one-off or recurring classes, and for students or teachers,
        /// separately.
        /// </summary>
        [JsonIgnore]
        public const string OneOffStudentValidationGroup = "OneOff:Student";

        [JsonIgnore]
        public const string OneOffTeacherValidationGroup = "OneOff:Teacher";

        [JsonIgnore]
        public const string RecurringStudentValidationGroup = "Recurring:Student";

        [JsonIgnore]
        public const string RecurringTeacherValidationGroup = "Recurring:Teacher";
        
        #endregion
        
        #region Type

        private ClassType _type;

        [JsonProperty("type"), Required, DefaultValue(ClassType.Recurring)]
        public ClassType Type
        {
            get => _type;

            set
            {
                if (_type == value) return;

                _type = value;

                // Time reads Type as well as the start and end times, so it is announced again
                // here together with IsOneOff.
                RaisePropertyChanged(() => IsOneOff);
                RaisePropertyChanged(() => Time);
                RaisePropertyChanged(() => Type);
            }
        }

        [JsonIgnore]
        public bool IsOneOff => Type.Equals(ClassType.OneOff);

        #endregion
        
        #region Module
        
        private string _module;
        
        /// <summary>
        /// Module is required only in the two teacher groups, so students may leave it empty.
        /// </summary>
        [JsonProperty("module"), DataMember(Name = "Module"), Required(Groups = new [] { OneOffTeacherValidationGroup, RecurringTeacherValidationGroup }),
         StringLength(MaxLength = 40)]
        public string Module
        {
            get => _module;

            set
            {
                if (string.Equals(_module, value)) return;

                _module = value;

                RaisePropertyChanged(() => Title);
                RaisePropertyChanged(() => Module);
            }
        }

        #endregion

        #region Date (One-off class)

        private DateTime? _date;

        /// <summary>
        /// Date and the two times are required only in the one-off groups; recurring classes rely
        /// on Times instead.
        /// </summary>
        [JsonProperty("date"), Required(Groups = new[] { OneOffStudentValidationGroup, OneOffTeacherValidationGroup })]
        public DateTime? Date
        {
            get => _date;

            set
            {
                if (Equals(_date, value)) return;

                _date = value;
                RaisePropertyChanged(() => Date);
            }
        }
        
        private TimeSpan? _startTime;

        [JsonProperty("start_time"), Required(Groups = new[] { OneOffStudentValidationGroup, OneOffTeacherValidationGroup })]
        public TimeSpan? StartTime
        {
            get => _startTime;

            set => SetPropertyEx(ref _startTime, value);
        }

        private TimeSpan? _endTime;

        [JsonProperty("end_time"), Required(Groups = new[] { OneOffStudentValidationGroup, OneOffTeacherValidationGroup })]
        public TimeSpan? EndTime
        {
            get => _endTime;

            set => SetPropertyEx(ref _endTime, value);
        }

        #endregion

        #region Schedule

        #region Year

        [ForeignKey(typeof(AcademicYear), OnDeleteAction = SQLiteNetExtensions.Attributes.OnDeleteAction.Cascade)]
        public Guid? YearGuid { get; set; }

        private AcademicYear _year;

        [JsonIgnore, ManyToOne]
        public AcademicYear Year
        {
            get => _year;

            set
            {
                if (Equals(_year, value)) return;

                _year = value;

                // Schedule, ActualSchedule and the effective dates read Year when no term is set,
                // so they are announced again.
                RaisePropertyChanged(() => Schedule);
                RaisePropertyChanged(() => ActualSchedule);
                RaisePropertyChanged(() => EffectiveStartDate);
                RaisePropertyChanged(() => EffectiveEndDate);
                RaisePropertyChanged(() => Year);

                // If the term was loaded without its year object but its YearGuid matches this
                // year, the year is attached to the term. The Term setter does the same, so the
                // link forms whichever of the two is assigned last.
                if (_term != null && _year != null && _term.Year == null && _term.YearGuid == _year.Guid)
                {
                    _term.Year = _year;
                }
            }
        }

        #endregion

        #region Term

        [ForeignKey(typeof(AcademicTerm), OnDeleteAction = SQLiteNetExtensions.Attributes.OnDeleteAction.Cascade)]
        public Guid? TermGuid { get; set; }

        private AcademicTerm _term;

        [JsonIgnore, ManyToOne]
        public AcademicTerm Term
        {
            get => _term;

            set
            {
                if (Equals(_term, value)) return;

                _term = value;

                RaisePropertyChanged(() => Schedule);
                RaisePropertyChanged(() => ActualSchedule);
                RaisePropertyChanged(() => EffectiveStartDate);
                RaisePropertyChanged(() => EffectiveEndDate);
                RaisePropertyChanged(() => Term);

                if (_term != null && _year != null && _term.Year == null && _term.YearGuid == _year.Guid)
                {
                    _term.Year = _year;
                }
            }
        }

        /// <summary>
        /// The term id wins over the year id. When neither is set this is null, and ActualSchedule
        /// then falls back to the subject's schedule.
        /// </summary>
        [JsonIgnore, Ignore]
        public Guid? ScheduleGuid => TermGuid ?? YearGuid;

        /// <summary>
        /// The cast gives both operands of ?? the IAcademicSchedule type; when Term is null the
        /// year is returned.
        /// </summary>
        [JsonIgnore]
        public IAcademicSchedule Schedule => (IAcademicSchedule)Term ?? Year;
        
        #endregion

        #region Times (Recurring classes)

        private ObservableCollection<ClassTime> _times;

        /// <summary>
        /// Times is required only in the recurring groups; one-off classes use Date and the two
        /// times instead.
        /// </summary>
        [JsonProperty("times"), OneToMany, Required(ErrorMessage = "One or more times are required", Groups = new[] { RecurringStudentValidationGroup, RecurringTeacherValidationGroup })]
        public ObservableCollection<ClassTime> Times
        {
            get => _times;

            set
            {
                if (Equals(Times, value)) return;

                _times = value;

                RaisePropertyChanged(() => Times);
            }
        }

        private DateTime? _startDate;

        [JsonProperty("start_date")]
        public DateTime? StartDate 
		{
			get => _startDate;

			set
            {
                // Dependent properties are announced again only when SetPropertyEx reports that
                // the value changed.
                if (SetPropertyEx(ref _startDate, value))
                {
                    RaisePropertyChanged(() => HasStartEndDates);
                    RaisePropertyChanged(() => EffectiveStartDate);
                }
            }
		}

        private DateTime? _endDate;

        [JsonProperty("end_date")]
        public DateTime? EndDate
        {
			get => _endDate;

			set
            {
                if (SetPropertyEx(ref _endDate, value))
                {
                    RaisePropertyChanged(() => HasStartEndDates);
                    RaisePropertyChanged(() => EffectiveEndDate);
                }
            }
        }

        [JsonIgnore]
        public bool HasStartEndDates => StartDate.HasValue && EndDate.HasValue;

        /// <summary>
        /// The class's own StartDate wins; without one, the start of the resolved schedule is used.
        /// If there is no StartDate and the class falls back to a term, the term's start is
        /// returned. If the schedule is null too, the result is null.
        /// </summary>
        [JsonIgnore, Ignore]
        public DateTime? EffectiveStartDate => StartDate ?? ActualSchedule?.StartDate;

        [JsonIgnore, Ignore]
        public DateTime? EffectiveEndDate => EndDate ?? ActualSchedule?.EndDate;

        #endregion

        #region Location

        #region Room
        
        private string _room;

        [JsonProperty("room"), DataMember(Name = "Room"), StringLength(MaxLength = 40)]
        public string Room
        {
            get => _room;

            set
            {
                if (string.Equals(_room, value)) return;
                
                _room = value;

                // Location is built from Room and Building, so it is announced again with each of
                // them.
                RaisePropertyChanged(() => Location);
                RaisePropertyChanged(() => Room);
            }
        }

        #endregion

        #region Building

        private string _building;

        [JsonProperty("building"), DataMember(Name = "Building"), StringLength(MaxLength = 40)]
        public string Building
        {
            get => _building;

            set
            {
                if (string.Equals(_building, value)) return;

                _building = value;

                RaisePropertyChanged(() => Location);
                RaisePropertyChanged(() => Building);
            }
        }

        #endregion

        #endregion

        #region Teacher

        private string _teacherName;

        [JsonProperty("teacher_name"), DataMember(Name = "TeacherName"), Column("Tutor"), StringLength(MaxLength = 40)]
        public string TeacherName
        {
            get => _teacherName;

            set
            {
                if (string.Equals(_teacherName, value)) return;

                _teacherName = value;

                RaisePropertyChanged(() => TeacherName);
            }
        }

        private Schools.Teacher _teacher;

        /// <summary>
        /// Teacher appears in JSON but is not stored as a column, while TeacherName is persisted
        /// under the Tutor column.
        /// </summary>
        [JsonProperty("teacher"), Ignore]
        public Schools.Teacher Teacher
        {
            get => _teacher;

            set
            {
                if (Equals(_teacher, value)) return;

                _teacher = value;

                RaisePropertyChanged(() => Teacher);
            }
        }

        #endregion

        /// <summary>
        /// With neither a term id nor a year id, the subject's schedule is read directly, so
        /// Subject must be set in that case.
        /// </summary>
        [JsonIgnore, Ignore]
        public IAcademicSchedule ActualSchedule => !ScheduleGuid.HasValue ? this.Subject.Schedule : this.Schedule;

        [JsonIgnore]
        public bool IsFromSchool => SchoolId.HasValue;

        #region Color

        private string _color;

        [JsonProperty("color")]
        public string Color
        {
            get => _color;

            set
            {
                if (string.Equals(_color, value)) return;

                _color = value;

                RaisePropertyChanged(() => ActualColor);
                RaisePropertyChanged(() => Color);
            }
        }
        
        /// <summary>
        /// The class's own colour overrides the subject's. The result is null when Color is null
        /// and Subject or its colour is missing.
        /// </summary>
        [JsonIgnore]
        public string ActualColor => Color ?? Subject?.Color;

        #endregion
        
        #region Local

        /// <summary>
        /// Example: subject "Maths" with module "Algebra" gives "Maths: Algebra"; a blank or
        /// whitespace module gives "Maths"; a missing subject shows a placeholder name instead.
        /// </summary>
        [JsonIgnore]
        public string Title => (Subject?.Name ?? "<missing subject>") + (!String.IsNullOrWhiteSpace(this.Module) ? ": " + this.Module : String.Empty);
        
        /// <summary>
        /// 	Gets a textual representation of the time of a one-time class.
        /// </summary>
        [JsonIgnore]
        public string Time => this.Type.Equals(ClassType.OneOff) && this.StartTime.HasValue && this.EndTime.HasValue
            ? DateTimeFormat.FormatTimeRange(this.StartTime.Value, this.EndTime.Value)
            : null;
        
        [JsonIgnore]
        public string Location
        {
            get
            {
                // Whitespace-only values count as absent.
                var hasRoom = !String.IsNullOrWhiteSpace(this.Room);
                var hasBuilding = !String.IsNullOrWhiteSpace(this.Building);

                if (!hasRoom && !hasBuilding) return null;

                // When only one part is present, the two are concatenated, which yields that part.
                // With both present, Room "B12" and Building "Main" give "B12, Main".
                if (!(hasRoom && hasBuilding))
                    return this.Room + this.Building;

                return this.Room + ", " + this.Building;
            }
        }

        #endregion

        #endregion

        protected override void OnSubjectChanged(Subject subject)
        {
            // Title and ActualColor read Subject, so they are announced again after the base
            // handler runs.
            base.OnSubjectChanged(subject);

            RaisePropertyChanged(() => Title);
            RaisePropertyChanged(() => ActualColor);
        }
        
        /// <summary>
        /// 	Sorts the occurences of recurring classes.
        /// </summary>
        public void SortTimes()
        {
            // A class without a Times collection is left as it is.
            if (this.Times == null) return;

            this.Times.Sort();
        }

        /// <summary>
        /// 	Clears any irrelevant data from the class. For example, if the Type is Recurring, the Date, StartTime and EndTime properties will be set to null.
        /// </summary>
        public void Purge()
        {
            // Only OneOff and Recurring are handled; any other Type value leaves every field
            // untouched.
            if (this.Type == ClassType.OneOff)
            {
                this.Times?.Clear();

                this.StartDate = null;
                this.EndDate = null;
            }
            else
            {
                if (this.Type == ClassType.Recurring)
                {
                    this.Date = null;
                    this.StartTime = null;
                    this.EndTime = null;

                    // A half-set range, with only one of StartDate and EndDate, is cleared, so a
                    // recurring class keeps both dates or neither.
                    if (!this.HasStartEndDates)
                    {
                        this.StartDate = null;
                        this.EndDate = null;
                    }
                }
            }
        }

        public bool OccursInRotationWeek(short week)
        {
            // One-off classes count for every week. For a recurring class, a time whose
            // RotationWeek is null or 0 counts for all weeks; for week 2, times with RotationWeek
            // null, 0 or 2 match. Times must be non-null here, and an empty list returns false.
            return this.IsOneOff || this.Times.Any(x => x.RotationWeek.GetValueOrDefault() == 0 || x.RotationWeek.GetValueOrDefault() == week);
        }

        /// <summary>
        ///     Determines if the class can be scheduled for a 
        ///     specified date i.e. effective start/end dates
        ///     are within date range, or no start/end dates are
        ///     defined.
        /// </summary>
        /// <param name="date">Date to check</param>
        public bool CanScheduleFor(DateTime date)
        {
            var startDate = this.EffectiveStartDate;
            var endDate = this.EffectiveEndDate;

            // Open-ended: if either effective bound is missing, any date is accepted.
            if (!startDate.HasValue || !endDate.HasValue) return true;

            return date.IsBetween(startDate.Value, endDate.Value, DateTimeComparison.Day);
        }

        /// <summary>
        ///     Determines if the class can be scheduled for a 
        ///     range of dates i.e. effective start/end dates fall within
        ///     a date range, or not start/end dates are defined.
        /// </summary>
        /// <param name="startDate">Beginning of range</param>
        /// <param name="endDate">End of range</param>
        public bool CanScheduleForRange(DateTime startDate, DateTime endDate)
        {
            var effectiveStartDate = this.EffectiveStartDate;
            var effectiveEndDate = this.EffectiveEndDate;

            if (!effectiveStartDate.HasValue || !effectiveEndDate.HasValue) return true;

            // The four tests detect any overlap between the two ranges: either end of the class
            // range inside the queried range, or either end of the queried range inside the class
            // range. Together they cover containment in both directions. Example: class days 10–20
            // and query days 1–30. Neither query end lies in 10–20, but the class start 10 lies in
            // 1–30, so the result is true.
            return effectiveStartDate.Value.IsBetween(startDate, endDate, DateTimeComparison.Day)
                || effectiveEndDate.Value.IsBetween(startDate, endDate, DateTimeComparison.Day)
                || startDate.IsBetween(effectiveStartDate.Value, effectiveEndDate.Value, DateTimeComparison.Day)
                || endDate.IsBetween(effectiveStartDate.Value, effectiveEndDate.Value, DateTimeComparison.Day);
        }

        public string GetColor(User user)
        {
            // Teachers see the class's own colour, which falls back to the subject's. Everyone
            // else, including a null user, sees the subject's colour, so Subject must be set in
            // that case.
            return (user != null && user.IsTeacher) ? this.ActualColor : this.Subject.Color;
        }

        #region Display

        /// <summary>
        /// 	Gets a textual representation of occurrences of this class.
        /// </summary>
        /// <example>
        /// 	<para>Wed 1, 13:00-16:30</para>
        /// 	<para>Sun 1 13:00-15:00, Thu 2 13:00-16:00</para>
        /// 	<para>Wed 12:00-16:00</para>
        /// </example>
        public string GetOccurrenceText(TimetableSettings tSettings = null, bool includeStartEndDates = true)
        {
            // One-off classes ignore Times and the date range; the "D" format is the current
            // culture's long date pattern.
            if (this.Type == ClassType.OneOff)
                return "One-off: " + (this.Date.HasValue ? this.Date.Value.ToString("D") : "no date");

            // Recurring classes need a non-null Times; each time's own text is joined with commas.
            var days = String.Join(", ", this.Times.Select(x => x.GetOccurrenceText(tSettings)));

            if (this.HasStartEndDates && includeStartEndDates)
            {
                // "m" is the month-day pattern, so each end shows day and month followed by the
                // year.
                days += String.Format(" from {0:m} {0:yyyy} - {1:m} {1:yyyy}", this.StartDate.Value, this.EndDate.Value);
            }
            
            return days;
        }

        #endregion
        
        #region Sort

        public int CompareTo(Class b)
        {
            var a = this;

            // Any class sorts after null.
            if (b == null)
                return 1;

            // When exactly one class has a subject, the one without a subject sorts first; when
            // both have one, the subject comparison decides unless it ties.
            if (a.Subject == null != (b.Subject == null))
            {
                if (a.Subject == null)
                    return -1;
                if (b.Subject == null)
                    return 1;
            }
            else if (!(a.Subject == null && b.Subject == null))
            {
                int subjectCompareTo = a.Subject?.CompareTo(b.Subject) ?? -1;

                if (subjectCompareTo != 0)
                    return subjectCompareTo;
            }

            // Two one-off classes are ordered by Date, then StartTime. A lifted comparison with a
            // null operand is false, so a null date or time falls through to the next test and can
            // end in 0.
            if (a.IsOneOff && b.IsOneOff)
            {
                if (a.Date > b.Date) return 1;
                if (a.Date < b.Date) return -1;
                if (a.StartTime > b.StartTime) return 1;
                if (a.StartTime < b.StartTime) return -1;
                else return 0;
            }
            else
            {
                // One-off classes sort before recurring ones.
                if (a.IsOneOff == true && b.IsOneOff == false)
                    return -1;
                else if (a.IsOneOff == false && b.IsOneOff == true)
                    return 1;
                else
                {
                    // Only the first entry of each Times is compared, and both collections must be
                    // non-null. A class with no times sorts before one that has times.
                    var ta = a.Times.FirstOrDefault();
                    var tb = b.Times.FirstOrDefault();

                    if (ta != tb)
                    {

                        if (ta == null) return -1;
                        if (tb == null) return 1;

                        int timeCompareTo = ta.CompareTo(tb);

                        if (timeCompareTo != 0)
                            return timeCompareTo;
                    }

                    // On a tie, the start dates decide, and a class with a start date sorts before
                    // one without.
                    if (a.StartDate.HasValue && b.StartDate.HasValue)
                        return a.StartDate.Value.CompareTo(b.StartDate.Value);
                    else if (a.StartDate.HasValue && !b.StartDate.HasValue)
                        return -1;

                    else if (!a.StartDate.HasValue && b.StartDate.HasValue)
                        return 1;

                    return 0;
                }
            }
        }

        public int CompareTo(object obj)
        {
            // Throws InvalidCastException when obj is not a Class; a null obj passes through the
            // cast, and this class then sorts after it.
            return this.CompareTo((Class)obj);
        }
        #endregion
    }
}
