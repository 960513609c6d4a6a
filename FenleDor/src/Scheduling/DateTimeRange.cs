using System;

namespace FenleDor.Scheduling
{
    /// <summary>
    ///     A span of dates, written as "5 September 2024 - 20 December 2024".
    /// </summary>
    public class DateTimeRange
    {
        private readonly DateTime _start;
        private readonly DateTime _end;

        public DateTimeRange(DateTime start, DateTime end)
        {
            _start = start;
            _end = end;
        }

        /// <summary>
        /// The number of calendar days the range touches, both ends counted.
        /// </summary>
        public int CalendarDays => (_end.Date - _start.Date).Days + 1;

        public override string ToString()
        {
            return String.Format("{0:m} {0:yyyy} - {1:m} {1:yyyy}", _start, _end);
        }
    }
}
