using System;
using FenleDor.Data;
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

        [Fact]
        public void RotationDaysFollowAChangedSetDayOrSchoolDays()
        {
            // Set on a Monday as day 1 of 6; a lookup keeps the school days before its date.
            var settings = new TimetableSettings { Mode = TimetableMode.DayRotation, DayCount = 6, SetDay = 1, Days = DaysOfWeek.Weekdays, Set = new DateTime(2026, 12, 14) };
            Assert.Equal(4, settings.GetDayForDate(new DateTime(2026, 12, 17)));

            settings.SetDay = 4;
            Assert.Equal(5, settings.GetDayForDate(new DateTime(2026, 12, 15)));
            Assert.Equal(2, settings.GetDayForDate(new DateTime(2026, 12, 18)));

            // Without Tuesdays, Wednesday follows Monday.
            settings.Days = DaysOfWeek.Weekdays & ~DaysOfWeek.Tuesday;
            Assert.Equal(5, settings.GetDayForDate(new DateTime(2026, 12, 16)));
        }
    }
}
