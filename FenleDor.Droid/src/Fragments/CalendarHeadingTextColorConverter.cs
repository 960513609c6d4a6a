/*
 * Value converter that colours calendar headings: the accent colour for today's date and a mid
 * foreground colour for every other day. Both colours are read from the application resources on
 * first use and cached in static fields that all instances share.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Cirrious.CrossCore.Converters;

namespace FenleDor.Droid.Fragments
{
    public class CalendarHeadingTextColorConverter : MvxValueConverter<DateTime, Color>
    {
        private static Color? _accentColor;
        private static Color AccentColor
        {
            get
            {
                if (!_accentColor.HasValue)
                {
                    _accentColor = Android.App.Application.Context.Resources.GetColor(Resource.Color.ur_accent);
                }

                return _accentColor.Value;
            }
        }

        private static Color? _foregroundMidColor;
        private static Color ForegroundMidColor
        {
            get
            {
                if (!_foregroundMidColor.HasValue)
                {
                    _foregroundMidColor = Android.App.Application.Context.Resources.GetColor(Resource.Color.ur_foreground_mid);
                }

                return _foregroundMidColor.Value;
            }
        }

        protected override Color Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the date parts are compared, against the local DateTime.Today, so the time of
            // day does not matter.
            return value.Date != DateTime.Today ? ForegroundMidColor : AccentColor;
        }
    }
}
