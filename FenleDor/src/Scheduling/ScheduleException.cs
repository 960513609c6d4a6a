using System;
using System.Diagnostics.CodeAnalysis;
using FenleDor.Data;

namespace FenleDor.Scheduling
{
    /// <summary>
    /// TargetDate is left at default and Class is never assigned by any constructor shown.
    /// </summary>
    public class ScheduleException : Exception
    {
        public DateTime TargetDate { get; private set; }
        public Class Class { get; private set; }

        public ScheduleException(DateTime targetDate)
            : this(targetDate, "Given class does not occur on the proposed target date.") { }

        /// <summary>
        ///     Creates a new <see cref="ScheduleException"/>
        /// </summary>
        /// <param name="targetDate">The date on which you were looking for a schedulable object.</param>
        /// <param name="message">The exception message.</param>
        public ScheduleException(DateTime targetDate, string message)
            : base(message)
        {
            this.TargetDate = targetDate;
        }
        /// <summary>
        /// Leaves TargetDate at DateTime.MinValue.
        /// </summary>
        public ScheduleException(string message, Exception inner) : base(message, inner) { }
    }
}
