/*
 * Maps a nullable Sex to its integer value and back for MvvmCross bindings.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Converters;
using FenleDor.Data;

namespace FenleDor.UI.Converters
{
    public class SexToIntConverter : MvxValueConverter<Sex?, Int32>
    {
        protected override Int32 Convert(Sex? value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null becomes the enum's zero value, so it binds as 0.
            return (Int32)(value.GetValueOrDefault());
        }

        protected override Sex? ConvertBack(Int32 value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The integer is cast without any range check.
            return (Sex)value;
        }
    }
}
