using System;
using MvvmCross.Converters;

namespace FenleDor.UI.Converters
{
    /// <summary>
    /// Shows an enum value by its title, "ThreeDays" as "Three Days".
    /// </summary>
    public class EnumTitleConverter : MvxValueConverter<Enum, string>
    {
        protected override string Convert(Enum value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value?.GetTitle();
        }
    }
}
