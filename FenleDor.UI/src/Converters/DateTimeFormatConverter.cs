using System;
using System.Globalization;
using MvvmCross.Converters;

namespace FenleDor.UI.Converters
{
    /// <summary>
    /// Shows a date or time in the format given as the parameter, e.g. "D" for the long date and
    /// "t" for the short time.
    /// </summary>
    public class DateTimeFormatConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString(parameter as string, culture);
        }
    }
}
