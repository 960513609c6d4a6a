using System;

namespace FenleDor
{
    public static class ObjectEx
    {
        /// <summary>
        /// True when value equals any of the candidates.
        /// </summary>
        public static bool In<T>(this T value, params T[] candidates)
        {
            return Array.IndexOf(candidates, value) >= 0;
        }
    }
}
