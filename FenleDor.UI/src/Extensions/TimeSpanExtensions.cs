/*
 * Formats a time span as a short text such as "1h 5m", rounding it up to a chosen smallest unit
 * and then splitting it into days, hours, minutes and seconds from largest down.
 */
using System;
using System.Collections.Generic;
using FenleDor.UI.Utilities;

namespace FenleDor.UI.Extensions
{
    public static class TimeSpanExtensions
    {
        private static readonly (TimeUnit Unit, TimeSpan Length, string Suffix)[] Units =
        {
            (TimeUnit.Days, TimeSpan.FromDays(1), "d"),
            (TimeUnit.Hours, TimeSpan.FromHours(1), "h"),
            (TimeUnit.Minutes, TimeSpan.FromMinutes(1), "m"),
            (TimeUnit.Seconds, TimeSpan.FromSeconds(1), "s")
        };

        /// <summary>
        /// A short text down to the given unit, rounded up to it, e.g. 1 h 4 min 10 s in minutes
        /// gives "1h 5m"; nothing left gives "0m".
        /// </summary>
        public static string ToShortString(this TimeSpan span, TimeUnit smallestUnit)
        {
            var smallest = Array.Find(Units, x => x.Unit == smallestUnit);
            // Negative spans count as zero; e.g. 1 h 4 min 10 s in minutes is about 64.17 minutes,
            // rounded up to 65.
            var left = TimeSpan.FromTicks((long)Math.Ceiling(Math.Max(span.Ticks, 0) / (double)smallest.Length.Ticks) * smallest.Length.Ticks);
            var parts = new List<string>();

            // Units run largest first, so each takes its whole count and passes the rest on; zero
            // counts are left out and the loop stops at the smallest unit, so 65 minutes gives 1h
            // then 5m.
            foreach (var unit in Units)
            {
                var count = left.Ticks / unit.Length.Ticks;

                if (count > 0)
                {
                    parts.Add(count + unit.Suffix);
                    left -= TimeSpan.FromTicks(count * unit.Length.Ticks);
                }

                if (unit.Unit == smallestUnit) break;
            }

            return parts.Count == 0 ? "0" + smallest.Suffix : string.Join(" ", parts);
        }
    }
}
