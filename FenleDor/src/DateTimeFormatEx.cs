using System;
using FenleDor.Globalization;

namespace FenleDor
{
    /// <summary>
    /// Dates written for people: by context ("Monday 5 March") and relative to now ("in 3 days").
    /// </summary>
    public static class DateTimeFormatEx
    {
        /// <summary>
        /// The weekday and date, e.g. "Monday 5 March 2026"; OmitYearWhenCurrent leaves the year
        /// out when it is the current one.
        /// </summary>
        public static string ToContextualDateString(this DateTime date, ContextualDateOptions options = ContextualDateOptions.None,
            ContextualDateFormat format = ContextualDateFormat.Full)
        {
            var pattern = format == ContextualDateFormat.Abbreviated ? "ddd d MMM" : "dddd d MMMM";

            if (!(options.HasFlag(ContextualDateOptions.OmitYearWhenCurrent) && date.Year == DateTimeEx.Today.Year))
            {
                pattern += " yyyy";
            }

            return date.ToString(pattern);
        }

        /// <summary>
        /// The date relative to now, in whole days ("tomorrow", "in 3 days", "2 weeks ago"), or for
        /// today with includeTime in hours and minutes ("in 2 hours", "5 minutes ago").
        /// </summary>
        public static string ToRelativeDateString(this DateTime date, Tense tense = Tense.Auto, bool includeTime = true, bool addDue = false)
        {
            var now = DateTimeEx.Now;
            var days = (date.Date - now.Date).Days;
            var isFuture = tense == Tense.Future || (tense == Tense.Auto && date >= now);
            string text;

            if (days == 0 && includeTime)
            {
                var span = (date - now).Duration();
                var amount = span.TotalHours >= 1 ? Count((int)span.TotalHours, "hour") : Count((int)span.TotalMinutes, "minute");
                text = tense == Tense.Past ? amount : span.TotalMinutes < 1 ? "now" : isFuture ? "in " + amount : amount + " ago";
            }
            else if (tense == Tense.Past)
            {
                text = days == 0 ? "less than a day" : DaySpan(Math.Abs(days));
            }
            else if (days == 0)
            {
                text = "today";
            }
            else if (days == 1 && isFuture)
            {
                text = "tomorrow";
            }
            else if (days == -1 && !isFuture)
            {
                text = "yesterday";
            }
            else
            {
                text = isFuture ? "in " + DaySpan(Math.Abs(days)) : DaySpan(Math.Abs(days)) + " ago";
            }

            return addDue ? "due " + text : text;
        }

        private static string DaySpan(int days)
        {
            if (days < 14) return Count(days, "day");
            if (days < 60) return Count(days / 7, "week");
            if (days < 730) return Count(days / 30, "month");
            return Count(days / 365, "year");
        }

        private static string Count(int n, string unit)
        {
            return n + " " + unit + (n == 1 ? string.Empty : "s");
        }

        public static string ToShortTimeStringEx(this DateTime date)
        {
            return DateTimeFormat.FormatTime(date.TimeOfDay);
        }

        public static string ToShortTimeStringEx(this TimeSpan time)
        {
            return DateTimeFormat.FormatTime(time);
        }
    }
}
