/*
 * Copies the first day of the week from a culture into UserSettings. The no-argument form takes it
 * from the current culture, and both reject null arguments through Check.NotNull before writing
 * anything.
 */
using System.Globalization;
using FenleDor.Data.Settings;

namespace FenleDor.Data
{
    public static class UserExtensions
    {
        public static void SetLocaleSettingsFromCurrentCulture(this UserSettings settings)
        {
            settings.SetLocaleSettings(CultureInfo.CurrentCulture);
        }

        public static void SetLocaleSettings(this UserSettings settings, CultureInfo sourceCultureInfo)
        {
            Check.NotNull(settings, nameof(settings));
            Check.NotNull(sourceCultureInfo, nameof(sourceCultureInfo));

            settings.FirstDayOfWeek = sourceCultureInfo.DateTimeFormat.FirstDayOfWeek;
        }
    }
}
