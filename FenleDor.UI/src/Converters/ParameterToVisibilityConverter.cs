/*
 * Shows the view only when the bound value's text equals the parameter's text; a null value hides
 * it.
 */
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;

namespace FenleDor.UI.Converters
{
    public class ParameterToVisibilityConverter : MvxVisibilityValueConverter
    {
        protected override bool IsATrueValue(object value, object parameter, bool defaultValue)
        {
            return (value != null && value.ToString() == parameter.ToString());
        }
    }
}
