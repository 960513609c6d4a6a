/*
 * Holds per-user display and scheduling preferences as bindable properties. Every setter compares
 * against the stored value and returns early when nothing changed, so PropertyChanged fires only
 * on a real change. The dashboard properties have explicit JSON keys, while the rest take their
 * keys from the serializer's naming, and Is24Hour is left out of JSON. Default builds a new
 * instance with fixed values plus the clock format and first weekday read from DateTimeFormat.
 */
using System;
using FenleDor.Data.Validation;
using FenleDor.ObjectModel;
using Newtonsoft.Json;
using FenleDor.Globalization;
using FenleDor.Sync;

namespace FenleDor.Data.Settings
{
    /// <summary>
    /// Properties without explicit keys are named by the contract resolver in use. With
    /// CalvezaJsonContractResolver, FirstDayOfWeek is written as first_day_of_week and, being a
    /// DayOfWeek, as a number rather than a name.
    /// </summary>
    [JsonObject]
    public class UserSettings : BindableBase, ISimpleSyncable
    {
        private bool _needsSyncing;
        private DateTime? _updatedAt;
        private TimeSpan _defaultStartTime;
        private int _defaultDuration;
        private bool _is24Hour;
        private DayOfWeek _firstDayOfWeek;
        private bool _isRotationScheduleLettered;
        private DashboardTasksTimescale? _dashboardTasksTimescale;
        private bool? _dashboardExamsHidden;
        private bool? _dashboardExamsHiddenWhenNone;
        private DashboardExamsTimescale? _dashboardExamsTimescale;

        /// <summary>
        /// Unlike in TimetableSettings, NeedsSyncing has no JsonIgnore here, so it is written to
        /// JSON.
        /// </summary>
        public bool NeedsSyncing
        {
            get { return this._needsSyncing; }
            set
            {
                if (this._needsSyncing == value) return;

                this._needsSyncing = value;
                this.RaisePropertyChanged(nameof(this.NeedsSyncing));
            }
        }

        public DateTime? UpdatedAt
        {
            get { return this._updatedAt; }
            set
            {
                // Nullable.Equals treats two nulls as equal and a null against a value as
                // different.
                if (Nullable.Equals(this.UpdatedAt, value)) return;

                this._updatedAt = value;
                this.RaisePropertyChanged(nameof(this.UpdatedAt));
            }
        }

        /// <summary>
        /// Tagged for the WelcomeWizard validation group.
        /// </summary>
        [Time(Group = "WelcomeWizard")]
        public TimeSpan DefaultStartTime
        {
            get { return this._defaultStartTime; }
            set
            {
                if (TimeSpan.Equals(_defaultStartTime, value)) return;

                this._defaultStartTime = value;
                this.RaisePropertyChanged(nameof(this.DefaultStartTime));
            }
        }

        /// <summary>
        /// Declares an allowed range of 5 to 720 under the WelcomeWizard group; the setter itself
        /// accepts any value.
        /// </summary>
        [Range(5, 720, Group = "WelcomeWizard")]
        public int DefaultDuration
        {
            get { return this._defaultDuration; }
            set
            {
                if (this._defaultDuration == value) return;

                this._defaultDuration = value;
                this.RaisePropertyChanged(nameof(this.DefaultDuration));
            }
        }

        /// <summary>
        /// Not written to JSON; Default fills it from DateTimeFormat.Is24Hour.
        /// </summary>
        [JsonIgnore]
        public bool Is24Hour
        {
            get { return _is24Hour; }
            set
            {
                if (this._is24Hour == value) return;

                this._is24Hour = value;
                this.RaisePropertyChanged(nameof(this.Is24Hour));
            }
        }

        public DayOfWeek FirstDayOfWeek
        {
            get { return this._firstDayOfWeek; }
            set
            {
                if (this._firstDayOfWeek == value) return;

                this._firstDayOfWeek = value;
                this.RaisePropertyChanged(nameof(this.FirstDayOfWeek));
            }
        }

        public bool IsRotationScheduleLettered
        {
            get { return _isRotationScheduleLettered; }
            set
            {
                if (this._isRotationScheduleLettered == value) return;

                this._isRotationScheduleLettered = value;
                this.RaisePropertyChanged(nameof(this.IsRotationScheduleLettered));
            }
        }

        /// <summary>
        /// These dashboard values are nullable, so a stored record can leave them null; Default
        /// gives each one a value.
        /// </summary>
        [JsonProperty("dashboard_tasks_timescale")]
        public DashboardTasksTimescale? DashboardTasksTimescale
        {
            get { return this._dashboardTasksTimescale; }
            set
            {
                if (Nullable.Equals(this.DashboardTasksTimescale, value)) return;

                this._dashboardTasksTimescale = value;
                this.RaisePropertyChanged(nameof(this.DashboardTasksTimescale));
            }
        }

        [JsonProperty("dashboard_exams_hidden")]
        public bool? DashboardExamsHidden
        {
            get { return this._dashboardExamsHidden; }
            set
            {
                if (Nullable.Equals(this.DashboardExamsHidden, value)) return;

                this._dashboardExamsHidden = value;
                this.RaisePropertyChanged(nameof(this.DashboardExamsHidden));
            }
        }

        [JsonProperty("dashboard_exams_hidden_when_none")]
        public bool? DashboardExamsHiddenWhenNone
        {
            get { return this._dashboardExamsHiddenWhenNone; }
            set
            {
                if (Nullable.Equals(this.DashboardExamsHiddenWhenNone, value)) return;

                this._dashboardExamsHiddenWhenNone = value;
                this.RaisePropertyChanged(nameof(this.DashboardExamsHiddenWhenNone));
            }
        }

        [JsonProperty("dashboard_exams_timescale")]
        public DashboardExamsTimescale? DashboardExamsTimescale
        {
            get { return this._dashboardExamsTimescale; }
            set
            {
                if (Nullable.Equals(this.DashboardExamsTimescale, value)) return;

                this._dashboardExamsTimescale = value;
                this.RaisePropertyChanged(nameof(this.DashboardExamsTimescale));
            }
        }

        /// <summary>
        /// Returns a new object on each read, so changes to one copy do not reach another; the
        /// clock format and first weekday reflect DateTimeFormat at the moment of the call.
        /// </summary>
        public static UserSettings Default
        {
            get
            {
                return new UserSettings
                {
                    DefaultStartTime = new TimeSpan(9, 0, 0),
                    DefaultDuration = 90,
                    Is24Hour = DateTimeFormat.Is24Hour,
                    FirstDayOfWeek = DateTimeFormat.FirstDayOfWeek,
                    IsRotationScheduleLettered = false,
                    DashboardTasksTimescale = Settings.DashboardTasksTimescale.ThreeDays,
                    DashboardExamsHidden = false,
                    DashboardExamsHiddenWhenNone = false,
                    DashboardExamsTimescale = Settings.DashboardExamsTimescale.SevenDays
                };
            }
        }
    }
}
