/*
 * Converts a stored subject colour identifier into a UserColor for binding and back again. The
 * palette lookup depends on whether the Mix feature is available.
 */
using System;
using System.Globalization;
using FenleDor.Data.UI;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using FenleDor.Utility;

namespace FenleDor.UI.Converters
{
    public class SubjectColorToColorObjectConverter : MvxValueConverter<string, UserColor>
    {
        private IFeatureService _featureService;

        public SubjectColorToColorObjectConverter(IFeatureService featureService)
        {
            _featureService = featureService;
        }

        protected override UserColor Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Waits on the async feature check to finish on every conversion, even when value is
            // null, because the converter must return its result at once.
            var canUsePremiumFunctionality = _featureService.CanUseFeatureAsync(Feature.Mix).GetAwaiter().GetResult();

            return value == null ? null : UserColors.GetColor(value, canUsePremiumFunctionality);
        }

        protected override string ConvertBack(UserColor value, Type targetType, object parameter, CultureInfo culture)
        {
            // The identifier is the reverse of the lookup key passed to GetColor.
            return value == null ? null : value.Identifier;
        }
    }
}
