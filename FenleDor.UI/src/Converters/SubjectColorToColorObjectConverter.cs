/*
 * Maps a color identifier string to a UserColor for binding, telling the lookup whether the user
 * colors feature is available, and maps a UserColor back to its identifier string.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using FenleDor.Data.UI;
using FenleDor.Utility;

namespace FenleDor.UI.Converters
{
    /// <summary>
    /// Converts a string argument to a <see cref="UserColor"/>,
    /// or in ConvertBack an instance of <see cref="UserColor"/> to string.
    /// </summary>
    public class SubjectColorToColorObjectConverter : MvxValueConverter<string, UserColor>
    {
        private readonly IFeatureService _featureService;

        public SubjectColorToColorObjectConverter(IFeatureService featureService)
        {
            _featureService = featureService;
        }

        protected override UserColor Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert must return synchronously, so the feature check is waited on here; it runs
            // on every call, even for null input.
            var canUsePremiumColor = _featureService.CanUseFeatureAsync(Feature.UserColors, default).GetAwaiter().GetResult();

            return value == null ? null : UserColors.GetColor(value, canUsePremiumColor);
        }

        protected override string ConvertBack(UserColor value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null color converts back to null, mirroring the null check in Convert.
            return value?.Identifier;
        }
    }
}
