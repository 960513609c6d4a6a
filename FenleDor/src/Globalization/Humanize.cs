/*
 * Writes a positive number as letters in bijective base 26; zero or a negative number gives an
 * empty string.
 */
namespace FenleDor.Globalization
{
    public static class Humanize
    {
        /// <summary>
        /// 1 gives "A", 26 "Z", 27 "AA"; null gives null.
        /// </summary>
        public static string NumberToLetter(int? number)
        {
            if (number == null) return null;

            var letters = string.Empty;
            for (var n = number.Value; n > 0; n = (n - 1) / 26)
            {
                // For 27, digit 0 gives 'A', n becomes 1, and another 'A' makes "AA".
                letters = (char)('A' + (n - 1) % 26) + letters;
            }
            return letters;
        }
    }
}
