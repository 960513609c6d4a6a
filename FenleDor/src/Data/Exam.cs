/*
 * An exam row that binds to the UI and maps to JSON and to the Exams table. Date holds the start
 * as a full date-time and Duration its length in minutes. EndTime and Title are derived, so the
 * setters of Date, Duration and Module, and the subject change hook, re-announce them.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace FenleDor.Data
{
    /// <summary>
    /// An exam of a subject: its start (Date) and length in minutes (Duration).
    /// </summary>
    [JsonObject, Table("Exams")]
    public class Exam : SubjectDependentEntity, Scheduling.IScheduledEntry
    {
        private string _module;

        [JsonProperty("module"), Validation.StringLength(MaxLength = 40)]
        public string Module
        {
            get => _module;
            set
            {
                if (SetProperty(ref _module, value)) RaisePropertyChanged(() => Title);
            }
        }

        private DateTime _date;

        [JsonProperty("date")]
        public DateTime Date
        {
            get => _date;
            set
            {
                if (SetProperty(ref _date, value)) RaisePropertyChanged(() => EndTime);
            }
        }

        private int _duration;

        [JsonProperty("duration"), Validation.Range(5, 720)]
        public int Duration
        {
            get => _duration;
            set
            {
                if (SetProperty(ref _duration, value)) RaisePropertyChanged(() => EndTime);
            }
        }

        private string _room;

        [JsonProperty("room"), Validation.StringLength(MaxLength = 40)]
        public string Room
        {
            get => _room;
            set => SetProperty(ref _room, value);
        }

        private string _seat;

        [JsonProperty("seat"), Validation.StringLength(MaxLength = 40)]
        public string Seat
        {
            get => _seat;
            set => SetProperty(ref _seat, value);
        }

        private bool _resit;

        [JsonProperty("resit")]
        public bool Resit
        {
            get => _resit;
            set => SetProperty(ref _resit, value);
        }

        /// <summary>
        /// Only a time of day is produced: an exam at 23:00 lasting 120 minutes gives 1.01:00:00, a
        /// TimeSpan past 24 hours rather than a time on the next day.
        /// </summary>
        [JsonIgnore]
        public TimeSpan EndTime => Date.TimeOfDay.Add(TimeSpan.FromMinutes(Duration));

        /// <summary>
        /// A missing subject shows as a placeholder. The module is appended after a colon only when
        /// it has non-space text, for example "Maths: Paper 1".
        /// </summary>
        [JsonIgnore]
        public string Title => (Subject?.Name ?? "<missing subject>") + (!string.IsNullOrWhiteSpace(Module) ? ": " + Module : string.Empty);

        protected override void OnSubjectChanged(Subject subject)
        {
            base.OnSubjectChanged(subject);

            RaisePropertyChanged(() => Title);
        }
    }
}
