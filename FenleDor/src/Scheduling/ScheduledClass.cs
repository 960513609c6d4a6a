using System;
using FenleDor.Data;
using FenleDor.Globalization;
using FenleDor.ObjectModel;
using Newtonsoft.Json;

namespace FenleDor.Scheduling
{
    /// <summary>
    ///     Represents a class that will occur on a specific date.
    /// </summary>
    /// <remarks>
    ///     When dealing with an actual <see cref="Data.Class"/> and not
    ///     a <see cref="ScheduledClass"/> perform any operations against
    ///     <see cref="Class"/>.
    ///     ClassTime is not taken into consideration for performing operations
    ///     on <see cref="Data.Class"/>, so attempts to perform operations through
    ///     <see cref="Data.Class"/> will end badly.
    /// </remarks>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public sealed class ScheduledClass : BindableBase, IScheduledEntry
    {
        private Class _class;
        private ClassTime _time;
        private Guid _classGuid;
        private DateTime date;
        private TimeSpan startTime;
        private TimeSpan endTime;

        public Class Class
        {
            get
            {
                return _class;
            }
            private set
            {
                if (Equals(_class, value))
                    return;
                
                _class = value;

                // Subject and Title are read from Class, so a new class must refresh them before
                // raising Class itself.
                RaisePropertyChanged(() => Subject);
                RaisePropertyChanged(() => Title);
                RaisePropertyChanged(() => Location);
                RaisePropertyChanged(() => TeacherName);
                RaisePropertyChanged(() => Class);

                // A null class leaves ClassGuid at its previous value rather than clearing it.
                if (value != null) ClassGuid = value.Guid;
            }
        }

        /// <summary>
        ///     Gets the corresponding class time for this
        ///     scheduled class, if this class was scheduled
        ///     using a <see cref="Data.ClassTime"/>.
        /// </summary>
        /// <remarks>
        ///     This is important to use when setting <see cref="Date"/>,
        ///     as we must use a day offset of the schedule start date.
        /// </remarks>
        public ClassTime ClassTime
        {
            get
            {
                return _time;
            }
            private set
            {
                if (Equals(_time, value))
                    return;

                _time = value;

                // Location and TeacherName prefer the class time's values, so they change when the
                // class time changes.
                RaisePropertyChanged(() => Location);
                RaisePropertyChanged(() => TeacherName);
                RaisePropertyChanged(() => ClassTime);
            }
        }

        public Guid ClassGuid
        {
            get
            {
                return _classGuid;
            }
            private set
            {
                if (_classGuid == value)
                    return;

                _classGuid = value;

                RaisePropertyChanged(() => ClassGuid);
            }
        }

        public DateTime Date
        {
            get
            {
                return date;
            }
            internal set
            {
                if (DateTime.Equals(date, value))
                    return;

                date = value;

                RaisePropertyChanged(() => Date);
            }
        }

        public TimeSpan StartTime
        {
            get
            {
                return startTime;
            }
            private set
            {
                if (TimeSpan.Equals(startTime, value))
                    return;

                startTime = value;

                // Time is formatted from both start and end, so either setter must refresh it.
                RaisePropertyChanged(() => Time);
                RaisePropertyChanged(() => StartTime);
            }
        }

        public TimeSpan EndTime
        {
            get
            {
                return endTime;
            }
            private set
            {
                if (TimeSpan.Equals(endTime, value))
                    return;

                endTime = value;

                RaisePropertyChanged(() => Time);
                RaisePropertyChanged(() => EndTime);
            }
        }

        public string Time => DateTimeFormat.FormatTimeRange(StartTime, EndTime);

        /// <summary>
        /// Throws NullReferenceException when Class is null, as after the parameterless
        /// constructor.
        /// </summary>
        public Subject Subject => Class.Subject;

        public string Title => Class.Title;

        /// <summary>
        /// A class time's location overrides the class's own only when non-null; an empty string
        /// still wins.
        /// </summary>
        public string Location => ClassTime?.Location ?? Class.Location;

        public string TeacherName => ClassTime?.TeacherName ?? Class.TeacherName;

        /// <summary>
        /// Leaves Class null, so Subject, Title, Location and TeacherName throw until Class is set.
        /// </summary>
        internal ScheduledClass() { }

        internal ScheduledClass(Class cls, TimeSpan startTime, TimeSpan endTime)
        {
            Class = cls;

            StartTime = startTime;
            EndTime = endTime;
        }

        /// <summary>
        /// Throws NullReferenceException for a null time, since its times are read before the body
        /// runs.
        /// </summary>
        public ScheduledClass(Class cls, ClassTime time, DateTime date)
            : this(cls, time.StartTime, time.EndTime)
        {
            // Set after the base constructor so Location and TeacherName notify again with the
            // class time applied.
            ClassTime = time;
            Date = date;
        }

        public static ScheduledClass FromClass(Class cls)
        {
            if (cls == null) throw new ArgumentNullException(nameof(cls));

            // Only one-off classes carry their own Date, StartTime and EndTime; recurring ones
            // need a ClassTime.
            if (!cls.Type.Equals(ClassType.OneOff))
                throw new ArgumentException($"Class with type={cls.Type} not supported");

            // Value throws InvalidOperationException if a one-off class lacks a date or either
            // time.
            return new ScheduledClass(cls, cls.StartTime.Value, cls.EndTime.Value)
            {
                Date = cls.Date.Value
            };
        }
    }
}
