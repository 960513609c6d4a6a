using System;
using System.Numerics;
using System.Text.RegularExpressions;

namespace FenleDor
{
    public static class EnumEx
    {
        /// <summary>
        /// The number of flags set in a flags value.
        /// </summary>
        public static int GetSetFlagCount(int flags)
        {
            return BitOperations.PopCount((uint)flags);
        }

        /// <summary>
        /// The value's name split into words, "WeekRotation" as "Week Rotation".
        /// </summary>
        public static string GetTitle(this Enum value)
        {
            return Regex.Replace(value.ToString(), "([a-z0-9])([A-Z])", "$1 $2");
        }
    }
}
