/*
 * Guards that throw at once: NotNull throws ArgumentNullException for null (never for a value
 * type), and NotNullOrEmpty throws ArgumentException for a null or empty string.
 */
using System;

namespace FenleDor
{
    /// <summary>
    /// Argument guards.
    /// </summary>
    public static class Check
    {
        public static void NotNull<T>(T value, string parameterName)
        {
            if (value == null) throw new ArgumentNullException(parameterName);
        }

        public static void NotNullOrEmpty(ref string value, string parameterName)
        {
            if (string.IsNullOrEmpty(value)) throw new ArgumentException("Value cannot be null or empty.", parameterName);
        }
    }
}
