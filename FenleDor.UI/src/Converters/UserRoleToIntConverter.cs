/*
 * Maps a nullable UserRole to its integer value and back for MvvmCross bindings.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Converters;
using FenleDor.Data;

namespace FenleDor.UI.Converters
{
    public class UserRoleToIntConverter : MvxValueConverter<UserRole?, Int32>
    {
        protected override Int32 Convert(UserRole? value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null turns into the zero UserRole, giving 0.
            return (Int32)(value.GetValueOrDefault());
        }

        protected override UserRole? ConvertBack(Int32 value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // No check against defined roles is made, so an unknown integer yields an undefined
            // UserRole.
            return (UserRole)value;
        }
    }
}
