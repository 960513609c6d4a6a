using System;
using FenleDor.Data.Settings;
using Xunit;

namespace FenleDor.Tests.Data
{
    public class TimetableSettingsTests
    {
        [Fact]
        public void RotationWeeksRunOnAcrossNewYear()
        {
            // Set on a Wednesday in week 1 of a 3-week rotation; each date is a Wednesday too.
            var settings = new TimetableSettings { Mode = TimetableMode.WeekRotation, WeekCount = 3, SetWeek = 1, Set = new DateTime(2026, 12, 16, 18, 30, 0) };

            Assert.Equal(3, settings.GetWeekForDate(new DateTime(2026, 12, 9)));
            Assert.Equal(2, settings.GetWeekForDate(new DateTime(2026, 12, 23)));
            Assert.Equal(1, settings.GetWeekForDate(new DateTime(2027, 1, 6)));
            Assert.Equal(2, settings.GetWeekForDate(new DateTime(2027, 12, 15)));
        }
    }
}
