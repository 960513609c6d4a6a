using System;
using FenleDor.Data;
using FenleDor.Data.UI;
using FenleDor.ObjectModel;

namespace FenleDor.Scheduling
{
    /// <summary>
    ///     A class or an exam as it appears on one day of the agenda.
    /// </summary>
    public class AgendaEntry : BindableBase
    {
        private AgendaEntryState _state;
        private int _minutesRemaining;
        private int _tasksOverdue;
        private int _tasksIncomplete;
        private int _tasksComplete;

        public IScheduledEntry Base { get; }

        /// <summary>
        ///     The guid of the class or the exam, so entries of the same class share it.
        /// </summary>
        public Guid BaseGuid { get; }

        public AgendaEntryType Type { get; }

        public bool IsClass => Type == AgendaEntryType.Class;

        public bool IsExam => Type == AgendaEntryType.Exam;

        public string Title { get; }

        public string Location { get; }

        public string Color { get; }

        public System.Drawing.Color ColorValue => UserColors.GetColor(Color, true).Color;

        public DateTime StartTime { get; }

        public DateTime EndTime { get; }

        public TimeSpan Duration => EndTime - StartTime;

        /// <summary>
        ///     How many entries of the same day overlap this one, and this one's place among them.
        /// </summary>
        public int ConflictCount { get; internal set; }

        public int ConflictIndex { get; internal set; }

        public AgendaEntryState State
        {
            get => _state;
            private set
            {
                if (SetProperty(ref _state, value))
                {
                    RaisePropertyChanged(() => IsPast);
                    RaisePropertyChanged(() => IsCurrent);
                    RaisePropertyChanged(() => IsFuture);
                }
            }
        }

        public bool IsPast => State == AgendaEntryState.Past;

        public bool IsCurrent => State == AgendaEntryState.Current;

        public bool IsFuture => State == AgendaEntryState.Future;

        /// <summary>
        ///     Minutes until the entry ends; 0 once it has ended.
        /// </summary>
        public int MinutesRemaining
        {
            get => _minutesRemaining;
            private set => SetProperty(ref _minutesRemaining, value);
        }

        public int TasksOverdue
        {
            get => _tasksOverdue;
            set => SetProperty(ref _tasksOverdue, value);
        }

        public int TasksIncomplete
        {
            get => _tasksIncomplete;
            set
            {
                if (SetProperty(ref _tasksIncomplete, value)) RaisePropertyChanged(() => TasksDue);
            }
        }

        public int TasksComplete
        {
            get => _tasksComplete;
            set
            {
                if (SetProperty(ref _tasksComplete, value)) RaisePropertyChanged(() => TasksDue);
            }
        }

        /// <summary>
        ///     Tasks due on the entry's day, done or not.
        /// </summary>
        public int TasksDue => TasksIncomplete + TasksComplete;

        public AgendaEntry(ScheduledClass scheduledClass)
            : this(scheduledClass, scheduledClass.ClassGuid, AgendaEntryType.Class, scheduledClass.Title, scheduledClass.Location,
                scheduledClass.Class.GetColor(User.Current), scheduledClass.Date.Date + scheduledClass.StartTime, scheduledClass.Date.Date + scheduledClass.EndTime)
        {
        }

        public AgendaEntry(Exam exam)
            : this(exam, exam.Guid, AgendaEntryType.Exam, exam.Title, exam.Room, exam.Subject.Color, exam.Date, exam.Date.AddMinutes(exam.Duration))
        {
        }

        private AgendaEntry(IScheduledEntry entry, Guid baseGuid, AgendaEntryType type, string title, string location, string color, DateTime startTime, DateTime endTime)
        {
            Base = entry;
            BaseGuid = baseGuid;
            Type = type;
            Title = title;
            Location = location;
            Color = color;
            StartTime = startTime;
            EndTime = endTime;

            SetTimeSensitiveProperties();
        }

        /// <summary>
        ///     Works out <see cref="State"/> and <see cref="MinutesRemaining"/> again for the
        ///     current time.
        /// </summary>
        public void SetTimeSensitiveProperties()
        {
            var now = DateTimeEx.Now;

            State = now < StartTime ? AgendaEntryState.Future : (now < EndTime ? AgendaEntryState.Current : AgendaEntryState.Past);
            MinutesRemaining = Math.Max(0, (int)Math.Ceiling((EndTime - now).TotalMinutes));
        }
    }
}
