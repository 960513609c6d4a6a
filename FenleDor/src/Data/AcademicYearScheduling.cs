/*
 * Holds how an academic year's timetable repeats as a bindable, JSON-serialized object. Mode picks
 * fixed, week rotation or day rotation, and Days, WeekCount and DayCount carry its parameters. The
 * Is* flags are derived from Mode, so the Mode setter re-announces them whenever Mode changes.
 */
using FenleDor.Data.Settings;
using FenleDor.ObjectModel;
using Newtonsoft.Json;

namespace FenleDor.Data
{
    /// <summary>
    /// How an academic year's timetable repeats: fixed, or rotating by weeks or by days. Null
    /// days mean the user's timetable days apply.
    /// </summary>
    [JsonObject]
    public class AcademicYearScheduling : BindableBase
    {
        private TimetableMode _mode;

        [JsonProperty("mode")]
        public TimetableMode Mode
        {
            get => _mode;
            set
            {
                // IsFixed, IsWeekRotation and IsDayRotation read Mode and have no setters.
                // Bindings only learn that they changed through these three calls, which run after
                // SetProperty reports a new value.
                if (!SetProperty(ref _mode, value)) return;

                RaisePropertyChanged(() => IsFixed);
                RaisePropertyChanged(() => IsWeekRotation);
                RaisePropertyChanged(() => IsDayRotation);
            }
        }

        private DaysOfWeek? _days;

        [JsonProperty("days")]
        public DaysOfWeek? Days
        {
            get => _days;
            set => SetProperty(ref _days, value);
        }

        private int? _weekCount;

        [JsonProperty("week_count")]
        public int? WeekCount
        {
            get => _weekCount;
            set => SetProperty(ref _weekCount, value);
        }

        private int? _dayCount;

        [JsonProperty("day_count")]
        public int? DayCount
        {
            get => _dayCount;
            set => SetProperty(ref _dayCount, value);
        }

        [JsonIgnore]
        public bool IsFixed => Mode == TimetableMode.Fixed;

        [JsonIgnore]
        public bool IsWeekRotation => Mode == TimetableMode.WeekRotation;

        [JsonIgnore]
        public bool IsDayRotation => Mode == TimetableMode.DayRotation;
    }
}
