/*
 * Checks the object-model helpers on a RangeModel: range enforcers that adjust one end when the
 * other changes, for as long as they are undisposed, a change tracker, and a collection that stays
 * sorted.
 */
using System;
using System.Linq;
using FenleDor.Data;
using FenleDor.ObjectModel;
using Xunit;

namespace FenleDor.Tests.Foundations
{
    public class ObjectModelTests
    {
        // Monday 2 to Friday 6 March 2026.
        private static RangeModel Week() => new RangeModel { StartDate = new DateTime(2026, 3, 2), EndDate = new DateTime(2026, 3, 6) };

        [Fact]
        public void DateRangeEnforcer_moves_the_other_end_to_keep_MinRangeDays()
        {
            var item = Week();
            // With at least 2 days between the ends, moving the start to 10 March pushes the end
            // to 12 March, and moving the end to 9 March pulls the start back to 7 March.
            using (new DateRangeEnforcer<RangeModel>(item, x => x.StartDate, x => x.EndDate) { MinRangeDays = 2 })
            {
                item.StartDate = new DateTime(2026, 3, 10);
                Assert.Equal(new DateTime(2026, 3, 12), item.EndDate);

                item.EndDate = new DateTime(2026, 3, 9);
                Assert.Equal(new DateTime(2026, 3, 7), item.StartDate);
            }
        }

        [Fact]
        public void DateRangeEnforcer_keeps_dates_on_allowed_days_and_within_bounds()
        {
            var item = Week();
            using (new DateRangeEnforcer<RangeModel>(item, x => x.StartDate, x => x.EndDate)
            {
                AllowedDays = DaysOfWeek.Weekdays,
                MinDate = new DateTime(2026, 3, 2),
                MaxDate = new DateTime(2026, 3, 27)
            })
            {
                item.StartDate = new DateTime(2026, 3, 7); // Saturday: on to Monday.
                Assert.Equal(new DateTime(2026, 3, 9), item.StartDate);
                // The end, 6 March, follows the new start so that the range does not run
                // backwards.
                Assert.Equal(new DateTime(2026, 3, 9), item.EndDate);

                item.EndDate = new DateTime(2026, 3, 15); // Sunday: back to Friday.
                Assert.Equal(new DateTime(2026, 3, 13), item.EndDate);

                // Dates past MaxDate or before MinDate are set to that bound.
                item.EndDate = new DateTime(2026, 5, 1);
                Assert.Equal(new DateTime(2026, 3, 27), item.EndDate);

                item.StartDate = new DateTime(2026, 1, 1);
                Assert.Equal(new DateTime(2026, 3, 2), item.StartDate);
            }
        }

        [Fact]
        public void TimeRangeEnforcer_keeps_the_end_after_the_start()
        {
            var item = new RangeModel { StartTime = new TimeSpan(9, 0, 0), EndTime = new TimeSpan(10, 30, 0) };
            using (new TimeRangeEnforcer<RangeModel>(item, x => x.StartTime, x => x.EndTime))
            {
                // The 90-minute length is kept: a start of 13:00 moves the end to 14:30, and an
                // end of 12:00, which is before the start, moves the start to 10:30.
                item.StartTime = new TimeSpan(13, 0, 0);
                Assert.Equal(new TimeSpan(14, 30, 0), item.EndTime);

                item.EndTime = new TimeSpan(12, 0, 0);
                Assert.Equal(new TimeSpan(10, 30, 0), item.StartTime);

                // 23:00 plus 90 minutes would pass midnight, so the end stops at 23:59.
                item.StartTime = new TimeSpan(23, 0, 0);
                Assert.Equal(new TimeSpan(23, 59, 0), item.EndTime);
            }
        }

        [Fact]
        public void ChangeTracker_sees_only_changes_after_it_was_made()
        {
            var item = Week();
            var tracker = item.TrackChanges();

            // Setting a property to its own value is not a change.
            item.StartDate = item.StartDate;
            Assert.False(tracker.HasChanges());

            item.EndDate = item.EndDate.Value.AddDays(1);
            Assert.True(tracker.HasChanges());
            // A new tracker starts from the current values.
            Assert.False(item.TrackChanges().HasChanges());
        }

        [Fact]
        public void SortedObservableCollection_keeps_items_in_key_order()
        {
            // Items added one at a time or as a range go into their key position.
            var ascending = new[] { 5, 1, 4 }.ToSortedObservableCollection(x => x);
            ascending.Add(3);
            ascending.AddRange(new[] { 0, 9 });
            Assert.Equal(new[] { 0, 1, 3, 4, 5, 9 }, ascending);

            // Descending order puts null after every string.
            var descending = new SortedObservableCollection<string>(x => x, new[] { "b", null, "c" }, SortDirection.Descending);
            descending.Add("a");
            Assert.Equal(new[] { "c", "b", "a", null }, descending);
        }
    }
}
