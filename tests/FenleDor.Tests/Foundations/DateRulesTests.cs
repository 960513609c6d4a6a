/*
 * Checks the DateTime extension methods: comparisons at the level of instant, day or month,
 * inclusive ranges, and period starts and ends, with week boundaries taken from the current
 * culture's first day.
 */
using System;
using Xunit;

namespace FenleDor.Tests.Foundations
{
    public class DateRulesTests
    {
        /// <summary>
        /// Both fall on Tuesday 10 March 2026, nine hours apart, so they differ as instants but not
        /// as days.
        /// </summary>
        private static readonly DateTime Morning = new DateTime(2026, 3, 10, 9, 0, 0);
        private static readonly DateTime Evening = new DateTime(2026, 3, 10, 18, 0, 0);

        [Fact]
        public void Comparisons_use_the_instant_unless_asked_for_day_or_month()
        {
            Assert.True(Morning.IsBefore(Evening));
            Assert.False(Morning.IsBefore(Evening, DateTimeComparison.Day));
            Assert.True(Morning.IsSame(Evening, DateTimeComparison.Day));
            Assert.False(Morning.IsSame(Evening));
            Assert.True(Evening.IsAfter(Morning));
            Assert.False(Evening.IsAfter(Morning, DateTimeComparison.Day));
            Assert.True(Morning.IsSame(new DateTime(2026, 3, 31), DateTimeComparison.Month));
            Assert.True(new DateTime(2026, 4, 1).IsAfter(Morning, DateTimeComparison.Month));
        }

        [Fact]
        public void IsBetween_includes_both_ends()
        {
            Assert.True(Morning.IsBetween(Morning, Evening));
            Assert.True(Evening.IsBetween(Morning, Evening, DateTimeComparison.Inclusive));
            // One tick after the upper bound falls outside.
            Assert.False(Evening.AddTicks(1).IsBetween(Morning, Evening));
            // At day level, a range of the single day 10 March holds 18:00 that day, but not 9:00
            // on 11 March.
            Assert.True(Evening.IsBetween(Morning.Date, Morning.Date, DateTimeComparison.Day));
            Assert.False(Morning.AddDays(1).IsBetween(Morning, Evening, DateTimeComparison.Day));
        }

        /// <summary>
        /// With Monday, Sunday or Saturday as the first day, the week holding 10 March starts on
        /// the 9th, 8th or 7th and ends at the last tick six days later.
        /// </summary>
        [Theory]
        [InlineData(DayOfWeek.Monday, 9)]
        [InlineData(DayOfWeek.Sunday, 8)]
        [InlineData(DayOfWeek.Saturday, 7)]
        public void Weeks_start_on_the_cultures_first_day(DayOfWeek firstDay, int startDay)
        {
            using (new CultureScope(firstDay))
            {
                // Tuesday 10 March 2026.
                Assert.Equal(new DateTime(2026, 3, startDay), Evening.StartOfWeek());
                Assert.Equal(new DateTime(2026, 3, startDay + 6).EndOfDay(), Evening.EndOfWeek());
            }
        }

        [Fact]
        public void Period_ends_are_the_last_tick()
        {
            // Each end is one tick before the next period starts: 11 March for the day, 1 April
            // for the month.
            Assert.Equal(new DateTime(2026, 3, 11).AddTicks(-1), Morning.EndOfDay());
            Assert.Equal(new DateTime(2026, 4, 1).AddTicks(-1), Morning.EndOfMonth());
            Assert.Equal(new DateTime(2026, 3, 1), Morning.StartOfMonth());
        }
    }
}
