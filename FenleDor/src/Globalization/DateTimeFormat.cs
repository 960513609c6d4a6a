using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace FenleDor.Globalization
{
    /// <summary>
    /// Date and time names and formats of the current culture, whose first day of the week the
    /// user's settings set (User.ApplyLocaleSettings).
    /// </summary>
    public static class DateTimeFormat
    {
        private static DateTimeFormatInfo Info => CultureInfo.CurrentCulture.DateTimeFormat;

        public static DayOfWeek FirstDayOfWeek => Info.FirstDayOfWeek;

        public static bool Is24Hour => Info.ShortTimePattern.Contains("H");

        /// <summary>
        /// The days with their full names, Sunday first (DayOfWeek order).
        /// </summary>
        public static IEnumerable<(DayOfWeek DayOfWeek, string Name)> Days =>
            Enumerable.Range(0, 7).Select(i => ((DayOfWeek)i, Info.DayNames[i]));

        /// <summary>
        /// The days with their abbreviated names, starting from the first day of the week.
        /// </summary>
        public static IEnumerable<(DayOfWeek DayOfWeek, string Name)> ShortDays =>
            WeekOrder.Select(d => (d, Info.AbbreviatedDayNames[(int)d]));

        /// <summary>
        /// Abbreviated day names, starting from the first day of the week.
        /// </summary>
        public static string[] ShortDayNames => WeekOrder.Select(d => Info.AbbreviatedDayNames[(int)d]).ToArray();

        /// <summary>
        /// Shortest day names, starting from the first day of the week.
        /// </summary>
        public static string[] ShortestDayNames => WeekOrder.Select(d => Info.ShortestDayNames[(int)d]).ToArray();

        /// <summary>
        /// The 24 hour labels of a day, e.g. "13:00" or "1 PM".
        /// </summary>
        public static string[] Hours =>
            Enumerable.Range(0, 24).Select(h => DateTime.Today.AddHours(h).ToString(Is24Hour ? "HH:mm" : "h tt", Info)).ToArray();

        private static IEnumerable<DayOfWeek> WeekOrder =>
            Enumerable.Range(0, 7).Select(L10n.GetDayFromIndex);

        public static string GetDayName(DayOfWeek day)
        {
            return Info.GetDayName(day);
        }

        public static string GetShortDayName(DayOfWeek day)
        {
            return Info.GetAbbreviatedDayName(day);
        }

        public static int GetWeekOfYear(DateTime date)
        {
            return Info.Calendar.GetWeekOfYear(date, Info.CalendarWeekRule, FirstDayOfWeek);
        }

        public static string FormatTime(TimeSpan time)
        {
            return DateTime.Today.Add(time).ToString("t", Info);
        }

        /// <summary>
        /// E.g. "13:00-16:30".
        /// </summary>
        public static string FormatTimeRange(TimeSpan start, TimeSpan end)
        {
            return FormatTime(start) + "-" + FormatTime(end);
        }
    }
}
