/*
 * Converts a DateTime, normalised with ToUniversalTimeEx, into whole milliseconds since the Unix
 * epoch; the long cast truncates fractional milliseconds.
 */
using System;
using FenleDor.Data.Notifications;
using FenleDor.Data;
using FenleDor.Messaging;
using FenleDor.UI;

namespace FenleDor.Droid
{
    public static class Extensions
    {
        static readonly DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long GetTimeInMillis(this DateTime d)
        {
            return (long)(d.ToUniversalTimeEx() - Jan1st1970).TotalMilliseconds;
        }
    }
}
