// Stand-in for MvvmCross's Visibility plugin MvxVisibilityValueConverter, written for this project.
using System;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.UI;

namespace MvvmCross.Plugin.Visibility
{
    /// <summary>
    /// Visible for a true value, Collapsed otherwise; the platform turns MvxVisibility into its own value.
    /// </summary>
    public class MvxVisibilityValueConverter : MvxValueConverter<object, MvxVisibility>
    {
        protected override MvxVisibility Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return IsATrueValue(value, parameter, true) ? MvxVisibility.Visible : MvxVisibility.Collapsed;
        }

        /// <summary>
        /// Null, false, zero and empty text are false; any other value gives defaultValue.
        /// </summary>
        protected virtual bool IsATrueValue(object value, object parameter, bool defaultValue)
        {
            switch (value)
            {
                case null:
                    return false;
                case bool flag:
                    return flag;
                case int number:
                    return number != 0;
                case double number:
                    return number != 0;
                case string text:
                    return text.Length > 0;
                default:
                    return defaultValue;
            }
        }
    }
}
