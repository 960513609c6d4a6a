using System.Globalization;

namespace FenleDor
{
    public static class StringEx
    {
        public static string WithArgs(this string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }

        /// <summary>
        /// Upper-cases the first letter of each word, e.g. "spring term" gives "Spring Term".
        /// </summary>
        public static string ToTitleCase(this string text)
        {
            return text == null ? null : CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text);
        }

        /// <summary>
        /// Upper-cases the first letter only, e.g. "in 2 days" gives "In 2 days".
        /// </summary>
        public static string ToSentenceCase(this string text)
        {
            return string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0], CultureInfo.CurrentCulture) + text.Substring(1);
        }
    }
}
