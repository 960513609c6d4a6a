/*
 * Checks the English wording of dates, spans, day names and plurals: contextual and relative
 * dates, both counted from DateTimeEx.Today, and the formatting helpers under an en-GB culture.
 */
using System;
using FenleDor.Globalization;
using Xunit;

namespace FenleDor.Tests.Foundations
{
    public class DateWordingTests
    {
        [Fact]
        public void Contextual_dates_name_the_weekday_and_drop_the_year_only_when_current()
        {
            using (new CultureScope())
            {
                var monday = new DateTime(2025, 3, 3);
                // 2 March of the current year, so the year is dropped; its weekday changes from
                // year to year, so the expected text is built from the date itself.
                var thisYear = new DateTime(DateTimeEx.Today.Year, 3, 2);

                Assert.Equal("Monday 3 March 2025", monday.ToContextualDateString());
                Assert.Equal("Mon 3 Mar 2025", monday.ToContextualDateString(ContextualDateOptions.OmitYearWhenCurrent, ContextualDateFormat.Abbreviated));
                Assert.Equal(thisYear.ToString("dddd") + " 2 March", thisYear.ToContextualDateString(ContextualDateOptions.OmitYearWhenCurrent));
            }
        }

        [Fact]
        public void Relative_dates_read_from_today()
        {
            var today = DateTimeEx.Today;

            Assert.Equal("tomorrow", today.AddDays(1).ToRelativeDateString(includeTime: false));
            Assert.Equal("yesterday", today.AddDays(-1).ToRelativeDateString());
            Assert.Equal("in 3 days", today.AddDays(3).ToRelativeDateString(Tense.Future));
            // Fifteen days back reads as 2 weeks, counting whole weeks only.
            Assert.Equal("2 weeks ago", today.AddDays(-15).ToRelativeDateString());
            Assert.Equal("today", today.ToRelativeDateString(includeTime: false));
        }

        [Fact]
        public void Past_tense_gives_the_span_alone_for_overdue_and_due_in_texts()
        {
            var today = DateTimeEx.Today;

            // In the past tense only the span is given: 3 days back and 1 day ahead both read as
            // plain counts, and today reads as less than a day.
            Assert.Equal("3 days", today.AddDays(-3).ToRelativeDateString(Tense.Past, includeTime: false));
            Assert.Equal("1 day", today.AddDays(1).ToRelativeDateString(Tense.Past, includeTime: false));
            Assert.Equal("less than a day", today.ToRelativeDateString(Tense.Past, includeTime: false));
        }

        [Fact]
        public void Day_names_and_plurals_follow_the_culture_and_the_count()
        {
            using (new CultureScope(DayOfWeek.Monday))
            {
                // With Monday as the first day, the day lists start at Monday and end at Sunday.
                Assert.Equal("Mon", DateTimeFormat.ShortDayNames[0]);
                Assert.Equal(DayOfWeek.Sunday, System.Linq.Enumerable.Last(DateTimeFormat.ShortDays).DayOfWeek);
                Assert.Equal("13:00-16:30", DateTimeFormat.FormatTimeRange(new TimeSpan(13, 0, 0), new TimeSpan(16, 30, 0)));
            }

            // The format picks the form before or after the semicolon by the count: 1 gives the
            // first form, 2 the second.
            Assert.Equal("1 term, 2 terms", string.Format(new PluralFormatProvider(true), "{0:term;terms}, {1:term;terms}", 1, 2));
            Assert.Equal("exams", new Catalog().GetPluralString("exam", "exams", 2));
            Assert.Equal("Week 3", new Catalog().GetString("Week {0}", 3));
            Assert.Equal("AB", Humanize.NumberToLetter(28));
        }
    }
}
