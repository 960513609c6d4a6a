/*
 * Turns a SchedulingMode value into display text by indexing an array of localized strings, which
 * is built once from the application resources when the converter is created.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.App;
using MvvmCross.Converters;
using FenleDor.Data;

namespace FenleDor.Droid.Views.Input
{
    public class SchedulingModeTextConverter : MvxValueConverter<SchedulingMode, String>
    {
        private readonly String[] _modes = new[]
        {
            Resource.String.SchedulingMode_Custom,
            Resource.String.SchedulingMode_Daily,
            Resource.String.SchedulingMode_Standard

        }.Select(x => Application.Context.Resources.GetString(x)).ToArray();

        protected override String Convert(SchedulingMode value, Type targetType, object parameter, CultureInfo culture)
        {
            // The enum's integer value is used as the array index, so the array order decides the
            // text: 0 gives the Custom string, 1 Daily and 2 Standard.
            return _modes[(int) value];
        }
    }
}
