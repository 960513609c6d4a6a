using System;
using System.Globalization;

namespace FenleDor.Tests.Foundations
{
    /// <summary>
    /// Runs a test under en-GB with the given first day of the week, restoring the culture after.
    /// </summary>
    internal sealed class CultureScope : IDisposable
    {
        private readonly CultureInfo _previous = CultureInfo.CurrentCulture;

        public CultureScope(DayOfWeek firstDayOfWeek = DayOfWeek.Monday)
        {
            var culture = new CultureInfo("en-GB");
            culture.DateTimeFormat.FirstDayOfWeek = firstDayOfWeek;
            CultureInfo.CurrentCulture = culture;
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = _previous;
        }
    }
}
