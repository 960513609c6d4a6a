/*
 * Compares dates at the precision a DateTimeComparison picks, and finds the start and end of days,
 * weeks and months. Each comparison first cuts both dates down with Truncate, so IsBetween works
 * at the same precision. The end-of-period methods return the last tick of the period, built from
 * the matching start method.
 */
using System;
using FenleDor.Globalization;
using FenleDor.Scheduling;

namespace FenleDor
{
    public static class DateTimeExtensions
    {
        public static bool IsBefore(this DateTime date, DateTime other, DateTimeComparison comparison = DateTimeComparison.Inclusive)
        {
            // With Day, 5 March 23:00 is not before 5 March 01:00, as both become 5 March 00:00.
            return Truncate(date, comparison) < Truncate(other, comparison);
        }

        public static bool IsAfter(this DateTime date, DateTime other, DateTimeComparison comparison = DateTimeComparison.Inclusive)
        {
            return Truncate(date, comparison) > Truncate(other, comparison);
        }

        public static bool IsSame(this DateTime date, DateTime other, DateTimeComparison comparison = DateTimeComparison.Inclusive)
        {
            return Truncate(date, comparison) == Truncate(other, comparison);
        }

        /// <summary>
        /// True when date lies from start to end, both ends included.
        /// </summary>
        public static bool IsBetween(this DateTime date, DateTime start, DateTime end, DateTimeComparison comparison = DateTimeComparison.Inclusive)
        {
            // Written as not-before and not-after, so a date equal to either end counts: with
            // Month, 31 May lies between 1 May and 1 May.
            return !date.IsBefore(start, comparison) && !date.IsAfter(end, comparison);
        }

        private static DateTime Truncate(DateTime date, DateTimeComparison comparison)
        {
            switch (comparison)
            {
                case DateTimeComparison.Day:
                    return date.Date;
                case DateTimeComparison.Month:
                    return date.StartOfMonth();
                default:
                    return date;
            }
        }

        public static bool IsToday(this DateTime date)
        {
            return date.Date == DateTimeEx.Today;
        }

        /// <summary>
        /// Whether the day lies before today.
        /// </summary>
        public static bool IsPast(this DateTime date)
        {
            return date.Date < DateTimeEx.Today;
        }

        public static DateTime StartOfDay(this DateTime date)
        {
            return date.Date;
        }

        public static DateTime EndOfDay(this DateTime date)
        {
            // The last tick of the day, 23:59:59.9999999, so a range that ends here holds every
            // instant of the day.
            return date.Date.AddDays(1).AddTicks(-1);
        }

        /// <summary>
        /// The first day of the week holding date, by the culture's first day of the week.
        /// </summary>
        public static DateTime StartOfWeek(this DateTime date)
        {
            // The index is subtracted from the date at midnight, so it counts the days back to the
            // week's first day; an index of 0 leaves the date itself.
            var offset = L10n.GetDayIndex((int)date.DayOfWeek);
            return date.Date.AddDays(-offset);
        }

        public static DateTime EndOfWeek(this DateTime date)
        {
            return date.StartOfWeek().AddDays(6).EndOfDay();
        }

        public static DateTime StartOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1, 0, 0, 0, date.Kind);
        }

        public static DateTime EndOfMonth(this DateTime date)
        {
            // 15 Feb 2024 gives 1 Mar 2024 minus one tick, 29 Feb 23:59:59.9999999, so leap years
            // and month lengths need no table.
            return date.StartOfMonth().AddMonths(1).AddTicks(-1);
        }

        public static DateTime AddWeeks(this DateTime date, int weeks)
        {
            return date.AddDays(weeks * 7);
        }

        /// <summary>
        /// The range from the earlier to the later of the two dates.
        /// </summary>
        public static DateTimeRange Range(this DateTime date, DateTime other)
        {
            // Equal dates give a range whose start and end are the same.
            return date <= other ? new DateTimeRange(date, other) : new DateTimeRange(other, date);
        }
    }
}
