using System;
using System.Globalization;

namespace FenleDor.Globalization
{
    /// <summary>
    /// Formats a count with a plural format "{0:singular;plural}": string.Format(provider,
    /// "{0:term;terms}", 2) gives "2 terms".
    /// </summary>
    public class PluralFormatProvider : IFormatProvider, ICustomFormatter
    {
        private readonly bool _forceDefault;

        /// <param name="forceDefault">
        /// Whether a format that is not a plural format is formatted as usual instead of being
        /// rejected.
        /// </param>
        public PluralFormatProvider(bool forceDefault)
        {
            _forceDefault = forceDefault;
        }

        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            var forms = format?.Split(';');

            if (forms == null || forms.Length != 2)
            {
                if (!_forceDefault) throw new FormatException("Not a plural format: " + format);

                return arg is IFormattable formattable
                    ? formattable.ToString(format, CultureInfo.CurrentCulture)
                    : arg?.ToString() ?? string.Empty;
            }

            var count = Convert.ToInt64(arg, CultureInfo.InvariantCulture);
            return count.ToString(CultureInfo.CurrentCulture) + " " + (count == 1 ? forms[0] : forms[1]);
        }
    }
}
