/*
 * Derives display text from view model type names. It trims the ViewModel or InputViewModel suffix
 * and inserts a space wherever a lowercase letter or digit meets an uppercase letter.
 */
using System;
using System.Text.RegularExpressions;
using FenleDor.UI.ViewModels.Input;

namespace FenleDor.UI.ViewModels
{
    public static class ViewModelHelpers
    {
        private static readonly Lazy<Regex> CamelCaseRegex = new Lazy<Regex>(
            () => new Regex("([a-z0-9])([A-Z])")
        );

        public static String GetFriendlyName(Type viewModelType)
        {
            if (!viewModelType.Name.EndsWith("ViewModel"))
            {
                throw new ArgumentException("Expected view model type, got '" + viewModelType.Name + "'");
            }

            // Example: UpdateWarningViewModel is trimmed to UpdateWarning and becomes "Update
            // Warning".
            return CamelCaseRegex.Value.Replace(viewModelType.Name.Substring(0, viewModelType.Name.IndexOf("ViewModel", StringComparison.Ordinal)), "$1 $2");
        }

        public static String GetTitle(this IInputViewModel inputViewModel)
        {
            var inputViewModelType = inputViewModel.GetType();

            // Example: SubjectInputViewModel gives "Edit Subject" for an update and "New Subject"
            // otherwise. The type name must contain InputViewModel, or the index is -1 and
            // Substring throws.
            var friendlyName = CamelCaseRegex.Value.Replace(
                inputViewModelType.Name.Substring(0, inputViewModelType.Name.IndexOf("InputViewModel", StringComparison.Ordinal)),
                "$1 $2"
            );

            if (inputViewModel.IsUpdate)
            {
                return "Edit " + friendlyName;
            }
            else
            {
                return "New " + friendlyName;
            }
        }
    }
}
