/*
 * Shows the view when the bound value is null or its text differs from the parameter's text.
 */
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;

namespace FenleDor.UI.Converters
{
    public class InvertedParameterToVisibilityConverter : ParameterToVisibilityConverter
    {
        protected override bool IsATrueValue(object value, object parameter, bool defaultValue)
        {
            return (value == null || value.ToString() != parameter.ToString());
        }
    }
}
