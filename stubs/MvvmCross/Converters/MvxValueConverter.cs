// Stand-in for MvvmCross's MvxValueConverter<TFrom, TTo>, written for this project.
using System;
using System.Globalization;

namespace MvvmCross.Converters
{
    /// <summary>
    /// Typed converter; a direction that a subclass does not override throws NotSupportedException.
    /// </summary>
    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        /// <summary>
        /// A failed cast or typed conversion throws to the caller here; MvvmCross catches it and
        /// returns MvxBindingConstant.UnsetValue.
        /// </summary>
        object IMvxValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value == null ? default : (TFrom)value, targetType, parameter, culture);
        }

        object IMvxValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertBack(value == null ? default : (TTo)value, targetType, parameter, culture);
        }

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(GetType().Name + " does not convert " + typeof(TFrom).Name);
        }

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(GetType().Name + " does not convert back " + typeof(TTo).Name);
        }
    }
}
