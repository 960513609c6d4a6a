using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using MvvmCross.Converters;

namespace FenleDor.UI.Converters
{
    /// <summary>
    /// Shows each item of a list on a line of its own, e.g. the messages of an input's errors.
    /// </summary>
    public class LinesConverter : MvxValueConverter<IEnumerable, string>
    {
        protected override string Convert(IEnumerable value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : string.Join(Environment.NewLine, value.Cast<object>());
        }
    }
}
