/*
 * Stores which timetable scheme applies (fixed, rotating weeks or rotating days) and works out
 * where a given date falls in the rotation. Week rotation is computed arithmetically from the set
 * date and set week. Day rotation walks day by day from the set date, counting only weekdays
 * included in Days, and caches each school day it passes. The setters for Days, Set, DayCount and
 * SetDay clear that cache so stale numbers are not returned. The object is kept as a single stored
 * record and is also serialized to JSON.
 */
using System;
using System.Collections.Generic;
using FenleDor.ObjectModel;
using Newtonsoft.Json;
using SQLite;
using FenleDor.Data.Store;
using FenleDor.Globalization;
using System.Threading.Tasks;
using FenleDor.Sync;

namespace FenleDor.Data.Settings
{
    /// <summary>
    /// OptOut serializes every public property not marked JsonIgnore, so the IsFixed,
    /// IsWeekRotation and IsDayRotation helpers are written to JSON too.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    [Table("TimetableSettings")]
    public class TimetableSettings : BindableBase, ISingleton, ISimpleSyncable
    {
        /// <summary>
        /// These are inclusive bounds enforced by the WeekCount and DayCount setters; the defaults
        /// below are used when those counts are null.
        /// </summary>
        public const int MinRotationWeekCount = 2;
        public const int MaxRotationWeekCount = 4;

        public const int MinRotationDayCount = 2;
        public const int MaxRotationDayCount = 20;

        public const int DefaultRotationWeekCount = 2;
        public const int DefaultRotationDayCount = 6;

        private TimetableMode _mode;
        private DaysOfWeek _days;
        private DateTime _set;
        private int? _weekCount;
        private int? _setWeek;
        private int? _dayCount;
        private int? _setDay;

        [JsonIgnore]
        public bool NeedsSyncing { get; set; }

        /// <summary>
        /// Aliases Set, so updated_at and set_date carry the same value; assigning null stores the
        /// current UTC time instead.
        /// </summary>
        [JsonProperty("updated_at")]
        public DateTime? UpdatedAt
        {
            get { return this.Set; }
            set { this.Set = value.GetValueOrDefault(DateTime.UtcNow); }
        }

        [Column("Timetstamp")]
        [JsonProperty("timestamp")]
        public string Timestamp { get; set; }

        [JsonProperty("mode")]
        public TimetableMode Mode
        {
            get { return _mode; }
            set
            {
                // Returns early on an unchanged value; on a change the three Is* flags are
                // notified too, since each is derived from Mode.
                if (_mode == value) return;

                this.SetProperty(ref _mode, value);

                this.RaisePropertyChanged(nameof(IsFixed));
                this.RaisePropertyChanged(nameof(IsWeekRotation));
                this.RaisePropertyChanged(nameof(IsDayRotation));
            }
        }

        [JsonProperty("days")]
        public DaysOfWeek Days
        {
            get { return _days; }
            set
            {
                if (_days == value) return;

                this.SetProperty(ref _days, value);
                // Cached rotation days depend on which weekdays count as school days, so they are
                // dropped here.
                _cache.Clear();
            }
        }

        [JsonProperty("set_date")]
        public DateTime Set
        {
            get { return _set; }
            set
            {
                if (DateTime.Equals(_set, value)) return;

                this.SetProperty(ref _set, value);
                // Every cached day number was counted from the old set date.
                _cache.Clear();
            }
        }

        [JsonProperty("week_count")]
        public int? WeekCount
        {
            get { return _weekCount; }
            set
            {
                if (int.Equals(this.WeekCount, value)) return;

                // A comparison with a null value is false, so null passes this check and clears
                // the count, while 1 or 5 throws.
                if (value < TimetableSettings.MinRotationWeekCount || value > TimetableSettings.MaxRotationWeekCount)
                {
                    throw new Exception($"Week count must be at least {TimetableSettings.MinRotationWeekCount} and less than or equal to {TimetableSettings.MaxRotationWeekCount} ({value} passed).");
                }

                this.SetProperty(ref _weekCount, value);
            }
        }

        /// <summary>
        /// The 1-based week in which the date the timetable is set lies.
        /// </summary>
        [JsonProperty("set_week")]
        public int? SetWeek
        {
            get { return _setWeek; }
            set
            {
                if (int.Equals(this.SetWeek, value)) return;

                // Null and 0 are accepted. The upper bound is checked only against the WeekCount
                // present at this moment, and only when that count is set and positive, so
                // WeekCount has to be assigned first for the check to apply, as SetDefaults does.
                if (value < 0)
                    throw new Exception("Cannot be less than 0");

                if (value > this.WeekCount && this.WeekCount > 0)
                    throw new Exception($"SetWeek ({value} passed) can not exceed WeekCount ({this.WeekCount})");

                this.SetProperty(ref _setWeek, value);
            }
        }

        [JsonProperty("day_count")]
        public int? DayCount
        {
            get { return _dayCount; }
            set
            {
                if (int.Equals(this.DayCount, value)) return;

                if (value < TimetableSettings.MinRotationDayCount || value > TimetableSettings.MaxRotationDayCount)
                {
                    throw new Exception($"Day count must be at least {TimetableSettings.MinRotationDayCount} and less than or equal to {TimetableSettings.MaxRotationDayCount} ({value} passed).");
                }

                this.SetProperty(ref _dayCount, value);
                _cache.Clear();
            }
        }

        [JsonProperty("set_day")]
        public int? SetDay
        {
            get { return _setDay; }
            set
            {
                if (int.Equals(this.SetDay, value)) return;

                if (value < 0)
                    throw new Exception("Cannot be less than 0");

                // As with SetWeek, null and 0 pass, and the bound uses DayCount as it stands at
                // this moment.
                if (value > this.DayCount && this.DayCount > 0)
                    throw new Exception($"SetDay ({value} passed) can not exceed DayCount ({this.DayCount})");

                this.SetProperty(ref _setDay, value);
                _cache.Clear();
            }
        }

        /// <summary>
        /// Gets the week of the rotation which today is in.
        /// </summary>
        /// <returns>A <see cref="int"/> between 1 (the first week in the rotation) and the <see cref="WeekCount"/>.</returns>
        public int GetCurrentWeek()
        {
            return this.GetWeekForDate(DateTimeEx.Today);
        }

        /// <summary>
        /// Gets the week of the rotation which the specified <paramref name="date"/> is in.
        /// </summary>
        /// <param name="date">The date to get the rotation week for.</param>
        /// <returns>A <see cref="int"/> between 1 (the first week in the rotation) and the <see cref="WeekCount"/>.</returns>
        public int GetWeekForDate(DateTime date)
        {
            if (this.Mode != TimetableMode.WeekRotation)
                throw new InvalidOperationException("Cannot get current week when timetable mode is not Week");

            var weekCount = this.WeekCount.GetValueOrDefault(TimetableSettings.DefaultRotationWeekCount);
            var setRotationWeek = this.SetWeek.GetValueOrDefault(1);
            // Whole weeks between the starts of the two weeks (dates only, not times), so the
            // count runs on across New Year.
            int weekOffset = (date.StartOfWeek() - this.Set.StartOfWeek()).Days / 7;
            // Example: WeekCount 2, SetWeek 2, date three weeks after Set gives offset 3, then (1
            // + 2 + 2 - 1) % 2 = 0, so the result is 1. One week before Set gives offset -1; C#
            // keeps the sign on %, and adding weekCount keeps the sum non-negative: (-1 + 2 + 2 -
            // 1) % 2 = 0, so the result is 1.
            var rotationWeek = (((weekOffset % weekCount) + setRotationWeek + weekCount - 1) % weekCount) + 1;

            return rotationWeek;
        }

        public int? GetDayForCurrentDate()
        {
            return this.GetDayForDate(DateTimeEx.Today);
        }

        public int? GetDayForDate(DateTime date)
        {
            if (this.Mode != TimetableMode.DayRotation)
                throw new InvalidOperationException("Cannot get current week when timetable mode is not DayRotation");

            date = date.Date;

            var dayFlag = date.DayOfWeek.ToFlag();

            // A date whose weekday is not in Days has no rotation day, so null is returned and
            // nothing is cached.
            if ((this.Days & dayFlag) != dayFlag)
            {
                return null;
            }

            // The cache is cleared whenever Set, SetDay, DayCount or Days changes.
            if (_cache.TryGetValue(date.Date, out int cachedDay))
            {
                return cachedDay;
            }

            // While DateTimeComparison.Date is more appropriate, we have to be certain that we're
            // in Equals. If (for instance) date was set as '2014-12-08 17:56:25.597' and 
            // date is '2014-12-09 00:00:00' DateTimeComparison.Date would lead us to believe
            // that the set date is before the date in consideration.
            DateTime setDate = this.Set.Date;

            // Missing values fall back to a rotation of DefaultRotationDayCount days, with day 1
            // on the set date.
            int dayCount = this.DayCount ?? TimetableSettings.DefaultRotationDayCount,
                day = this.SetDay ?? 1;

            // We need to iterate through every day beginning from the set date
            // and looping around to the specified day.

            if (date.IsBefore(setDate, DateTimeComparison.Day))
            {
                for (
                    ; (setDate - date).TotalDays > 0
                        ; setDate = setDate.AddDays(-1)
                )
                {
                    var setDateDayFlag = setDate.DayOfWeek.ToFlag();

                    if ((Days & setDateDayFlag) == setDateDayFlag)
                    {
                        _cache[setDate] = day;
                        // Steps back one rotation day, wrapping 1 to dayCount; for values from 2
                        // to dayCount, (day - 1) % dayCount is just day - 1.
                        day = day == 1 ? dayCount : ((day - 1) % dayCount);
                    }
                }
            }
            else if (date.IsAfter(setDate, DateTimeComparison.Day))
            {
                for (
                    ; (date - setDate).TotalDays > 0
                        ; setDate = setDate.AddDays(1)
                )
                {
                    // Handle specified days
                    DaysOfWeek setDateDayFlag = setDate.DayOfWeek.ToFlag();

                    if ((Days & setDateDayFlag) == setDateDayFlag)
                    {
                        _cache[setDate] = day;
                        // Example: Days is weekdays, Set is a Monday with SetDay 5 and DayCount 6,
                        // and date is the next Monday. Monday caches 5, Tuesday 6, Wednesday 1,
                        // Thursday 2 and Friday 3; the weekend is skipped and 4 is returned.
                        day = (day % dayCount) + 1;
                    }
                }
            }

            return day;
        }

        public IDictionary<DateTime, int?> GetDaysForDateRange(DateTime startDate, DateTime endDate)
        {
            if (this.Mode != TimetableMode.DayRotation)
                throw new InvalidOperationException("Cannot get current week when timetable mode is not DayRotation");

            startDate = startDate.Date;
            endDate = endDate.Date;

            var results = new Dictionary<DateTime, int?>();

            // Find the closest school day on or before startDate so we can
            // iterate through the dates in-between.

            DateTime firstDate = startDate;

            // The step back ends only at a weekday that Days includes, so the counter starts from
            // a school day and GetDayForDate(...).Value below is non-null.
            while (!this.Days.HasFlag(firstDate.DayOfWeek.ToFlag()))
            {
                firstDate = firstDate.AddDays(-1);
            }

            DateTime d = firstDate;
            int day = this.GetDayForDate(firstDate).Value
                , dayCount = this.DayCount ?? TimetableSettings.DefaultRotationDayCount;

            for (
                ;
                (endDate - d).TotalDays >= 0d;
                d = d.AddDays(1)
            )
            {
                var dFlag = d.DayOfWeek.ToFlag();
                var isSchoolDay = (this.Days & dFlag) == dFlag;

                // Dates before startDate only advance the counter. Example: Days is weekdays,
                // startDate is a Saturday, and the Friday before is day 2 of 6. Friday moves the
                // counter to 3, Saturday and Sunday map to null, and Monday maps to 3. If endDate
                // is before startDate, the result is empty.
                if ((d - startDate).TotalDays >= 0)
                {
                    results.Add(d, isSchoolDay ? (int?)day : null);

                    if (isSchoolDay)
                    {
                        day = (day % dayCount) + 1;
                    }
                }
                else if (isSchoolDay)
                {
                    day = (day % dayCount) + 1;
                }
            }

            return results;
        }

        /// <summary>
        /// Returns the first date strictly after d whose weekday is in Days, keeping d's time of
        /// day; it does not check Mode.
        /// </summary>
        public DateTime GetNextSchedulableRotationDay(DateTime d)
        {
            DaysOfWeek dayFlag;
            do
            {
                d = d.AddDays(1);
                dayFlag = d.DayOfWeek.ToFlag();
            } while ((Days & dayFlag) == 0);

            return d;
        }

        /// <summary>
        /// These are derived from Mode; the Mode setter raises their change notifications.
        /// </summary>
        public bool IsFixed { get { return this.Mode == TimetableMode.Fixed; } }
        public bool IsWeekRotation { get { return this.Mode == TimetableMode.WeekRotation; } }
        public bool IsDayRotation { get { return this.Mode == TimetableMode.DayRotation; } }

        /// <summary>
        /// Maps a date to its rotation day; it is filled by GetDayForDate and read back only there.
        /// </summary>
        private readonly Dictionary<DateTime, int> _cache = new Dictionary<DateTime, int>();

        public static async Task<TimetableSettings> Get(ISingletonDataStore dataStore, bool fallbackToDefault = true)
        {
            // When no record is stored, a fresh Default is returned if fallbackToDefault is true,
            // otherwise null; that default is not saved.
            return await dataStore.GetSingleton<TimetableSettings>().ConfigureAwait(false) ?? (fallbackToDefault ? TimetableSettings.Default : null);
        }

        public System.Threading.Tasks.Task Save(ISingletonDataStore dataStore)
        {
            return dataStore.SetSingleton(this);
        }

        /// <summary>
        /// Sets the default values for the properties
        /// </summary>
        public void SetDefaults()
        {
            // Fixed mode needs no rotation values. WeekCount is set before SetWeek so that SetWeek
            // is checked against it.
            if (this.IsFixed) return;

            switch (this.Mode)
            {
                case TimetableMode.WeekRotation:
                    this.WeekCount = DefaultRotationWeekCount;
                    this.SetWeek = 1; // "Monday" of first week.
                    break;
                case TimetableMode.DayRotation:
                    this.DayCount = DefaultRotationDayCount;
                    this.SetDay = 1;
                    break;
            }
        }

        /// <summary>
        /// Resets properties which are unused based on the selected <see cref="TimetableMode" />
        /// </summary>
        public void Purge()
        {
            // Writes the backing fields directly, so no validation runs and no change notification
            // is raised for the cleared values.
            if (this.Mode != TimetableMode.DayRotation)
            {
                _dayCount = null;
                _setDay = null;
            }
            if (this.Mode != TimetableMode.WeekRotation)
            {
                _weekCount = null;
                _setWeek = null;
            }
        }

        public static TimetableSettings Default
        {
            get
            {
                // Builds a new instance on each read: fixed mode, weekdays, set to the current UTC
                // time, with every rotation count left null.
                return new TimetableSettings
                {
                    Mode = TimetableMode.Fixed,
                    Set = DateTime.UtcNow,
                    Days = DaysOfWeek.Weekdays
                };
            }
        }
    }
}
