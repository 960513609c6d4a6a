using System;

namespace FenleDor.Globalization
{
    /// <summary>
    /// Maps days of the week to their column in a week that starts on the culture's first day.
    /// </summary>
    public static class L10n
    {
        public static int GetDayIndex(int dayOfWeek)
        {
            return (dayOfWeek - (int)DateTimeFormat.FirstDayOfWeek + 7) % 7;
        }

        public static DayOfWeek GetDayFromIndex(int index)
        {
            return (DayOfWeek)(((int)DateTimeFormat.FirstDayOfWeek + index) % 7);
        }
    }
}
