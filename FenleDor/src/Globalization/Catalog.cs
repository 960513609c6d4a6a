using System.Globalization;

namespace FenleDor.Globalization
{
    /// <summary>
    /// The catalog of the app's own language: no translation files ship, so each message is
    /// its own translation.
    /// </summary>
    public class Catalog : ICatalog
    {
        public string GetString(string text)
        {
            return text;
        }

        public string GetString(string text, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, GetString(text), args);
        }

        /// <summary>
        /// The singular for a count of one, the plural otherwise.
        /// </summary>
        public string GetPluralString(string text, string pluralText, long n)
        {
            return n == 1 ? text : pluralText;
        }
    }
}
