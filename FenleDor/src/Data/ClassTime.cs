using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FenleDor.Data.Settings;
using FenleDor.Globalization;
using FenleDor.ObjectModel;
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace FenleDor.Data
{
    /// <summary>
    /// One recurring occurrence of a class: days of the week or of a day rotation, an optional
    /// rotation week (null or 0 means every week) and a time range.
    /// </summary>
    [JsonObject, Table("ClassTimes")]
    public class ClassTime : BindableBase, IDbRow, IComparable<ClassTime>
    {
        private Guid _guid;
        private DaysOfWeek? _days;
        private RotationDays? _rotationDays;
        private int? _rotationWeek;
        private TimeSpan _startTime;
        private TimeSpan _endTime;
        private string _room;
        private string _building;
        private string _teacherName;

        [JsonProperty("guid"), PrimaryKey]
        public Guid Guid
        {
            get => _guid;
            set => SetProperty(ref _guid, value);
        }

        [JsonIgnore, ForeignKey(typeof(Class))]
        public Guid ClassGuid { get; set; }

        [JsonProperty("days"), Validation.Required(Groups = new[] { "DayOfWeek" })]
        public DaysOfWeek? Days
        {
            get => _days;
            set => SetProperty(ref _days, value);
        }

        [JsonProperty("rotation_days"), Validation.Required(Groups = new[] { "RotationDay" })]
        public RotationDays? RotationDays
        {
            get => _rotationDays;
            set => SetProperty(ref _rotationDays, value);
        }

        [JsonProperty("rotation_week")]
        public int? RotationWeek
        {
            get => _rotationWeek;
            set => SetProperty(ref _rotationWeek, value);
        }

        [JsonProperty("start_time")]
        public TimeSpan StartTime
        {
            get => _startTime;
            set
            {
                if (SetProperty(ref _startTime, value)) RaisePropertyChanged(() => Time);
            }
        }

        [JsonProperty("end_time")]
        public TimeSpan EndTime
        {
            get => _endTime;
            set
            {
                if (SetProperty(ref _endTime, value)) RaisePropertyChanged(() => Time);
            }
        }

        [JsonProperty("room")]
        public string Room
        {
            get => _room;
            set
            {
                if (SetProperty(ref _room, value)) RaisePropertyChanged(() => Location);
            }
        }

        [JsonProperty("building")]
        public string Building
        {
            get => _building;
            set
            {
                if (SetProperty(ref _building, value)) RaisePropertyChanged(() => Location);
            }
        }

        [JsonProperty("teacher_name")]
        public string TeacherName
        {
            get => _teacherName;
            set => SetProperty(ref _teacherName, value);
        }

        /// <summary>
        /// Room and building joined, or null when neither is set.
        /// </summary>
        [JsonIgnore]
        public string Location
        {
            get
            {
                var parts = new[] { Room, Building }.Where(x => !string.IsNullOrWhiteSpace(x)).ToList();

                return parts.Any() ? string.Join(", ", parts) : null;
            }
        }

        [JsonIgnore]
        public string Time => DateTimeFormat.FormatTimeRange(StartTime, EndTime);

        /// <summary>
        /// For example "Wednesday 1 13:00 - 16:30": the days, the rotation week when the timetable
        /// rotates by week, then the time.
        /// </summary>
        public string GetOccurrenceText(TimetableSettings tSettings = null, DateComponentNaming naming = default)
        {
            var text = GetDaysText(naming);

            if (tSettings != null && tSettings.IsWeekRotation && RotationWeek > 0)
            {
                text += " " + RotationWeek;
            }

            return text + " " + Time;
        }

        public string GetDaysText(DateComponentNaming naming = default)
        {
            if (RotationDays.HasValue)
            {
                var days = Enumerable.Range(0, TimetableSettings.MaxRotationDayCount).Where(d => ((int)RotationDays.Value & (1 << d)) != 0).Select(d => (d + 1).ToString());

                return "Day " + string.Join(", ", days);
            }

            var format = CultureInfo.CurrentCulture.DateTimeFormat;
            var names = naming == DateComponentNaming.Short ? format.ShortestDayNames
                : naming == DateComponentNaming.Alternate ? format.AbbreviatedDayNames
                : format.DayNames;

            return string.Join(", ", GetDays().Select(d => names[(int)d]));
        }

        /// <summary>
        /// The days of the week set in <see cref="Days"/>, Sunday first.
        /// </summary>
        public IEnumerable<DayOfWeek> GetDays()
        {
            return Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>().Where(d => Days.HasValue && Days.Value.HasFlag(d.ToFlag()));
        }

        /// <summary>
        /// Orders by first day, rotation week, start and end time. Equal times compare as 0 only
        /// when <paramref name="detectDuplicates"/> is set; otherwise their Guids decide.
        /// </summary>
        public static int Compare(ClassTime a, ClassTime b, bool detectDuplicates = false)
        {
            if (ReferenceEquals(a, b)) return 0;
            if (a == null) return -1;
            if (b == null) return 1;

            var result = FirstDay(a).CompareTo(FirstDay(b));
            if (result == 0) result = a.RotationWeek.GetValueOrDefault().CompareTo(b.RotationWeek.GetValueOrDefault());
            if (result == 0) result = a.StartTime.CompareTo(b.StartTime);
            if (result == 0) result = a.EndTime.CompareTo(b.EndTime);
            if (result == 0 && !detectDuplicates) result = a.Guid.CompareTo(b.Guid);

            return result;
        }

        /// <summary>
        /// The lowest set bit of the days or rotation days, so Monday sorts before Tuesday and day
        /// 1 before day 2; a time without days sorts last.
        /// </summary>
        private static int FirstDay(ClassTime time)
        {
            var flags = (int?)time.RotationDays ?? (int?)time.Days ?? 0;

            return flags == 0 ? int.MaxValue : flags & -flags;
        }

        public int CompareTo(ClassTime other)
        {
            return Compare(this, other);
        }
    }
}
