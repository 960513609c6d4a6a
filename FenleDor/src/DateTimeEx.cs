using System;

namespace FenleDor
{
    /// <summary>
    /// The clock and date helpers the app reads the current date through.
    /// </summary>
    public static class DateTimeEx
    {
        public static DateTime Now => DateTime.Now;

        public static DateTime Today => DateTime.Today;

        public static DateTime Max(DateTime a, DateTime b)
        {
            return a > b ? a : b;
        }
    }
}
