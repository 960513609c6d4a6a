/*
 * Checks how TaskGrouping.For files a task under a named group by its due day and progress, and
 * how GroupedCollectionViewSource orders those groups, adds a group when a matching task arrives,
 * and keeps its tasks through a rebuild.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using FenleDor.UI.Data;
using Xunit;
using Task = FenleDor.Data.Task;

namespace FenleDor.Tests.UI
{
    public class TaskGroupingTests
    {
        /// <summary>
        /// Each task gets a fresh Guid, so tasks due the same day stay distinct.
        /// </summary>
        private static Task Due(int days, int progress = 0) => new Task { Guid = Guid.NewGuid(), DueDate = DateTime.Today.AddDays(days), Progress = progress };

        [Theory]
        [InlineData(-1, 0, "Overdue")]
        [InlineData(0, 50, "Due Today")]
        [InlineData(1, 0, "Due Tomorrow")]
        [InlineData(6, 0, "Due In The Next 7 Days")]
        [InlineData(20, 0, "Due Later")]
        [InlineData(-3, 100, "Completed")]
        public void ATaskIsGroupedByHowSoonItIsDue(int days, int progress, string group)
        {
            // Progress 100 wins over the due date: a task three days past due is expected under
            // Completed.
            Assert.Equal(group, TaskGrouping.For(Due(days, progress)).Name);
        }

        [Fact]
        public void GroupsAreListedMostUrgentFirst()
        {
            var tasks = new ObservableCollection<Task> { Due(20), Due(-2, 100), Due(0), Due(-1), Due(1) };

            var view = new GroupedCollectionViewSource<int, Task>(tasks, TaskGrouping.For, SortOrder.Ascending);

            // Nothing is due in two to seven days, so that group is absent.
            Assert.Equal(new[] { "Overdue", "Due Today", "Due Tomorrow", "Due Later", "Completed" }, view.View.Select(g => g.Name));

            tasks.Add(Due(3));
            // The new group lands at index 3, between Due Tomorrow and Due Later.
            Assert.Equal("Due In The Next 7 Days", view.View[3].Name);
        }

        [Fact]
        public void ARebuildKeepsTheTasksThatStayAndANewOrderMovesTheGroups()
        {
            var many = new ObservableCollection<Task>(Enumerable.Range(1, 12).Select(days => Due(days)));
            var rebuilt = new GroupedCollectionViewSource<int, Task>(many, TaskGrouping.For, SortOrder.Ascending);

            rebuilt.Filter = task => true;
            // An accept-all filter rebuilds the view and keeps all twelve tasks.
            Assert.Equal(12, rebuilt.Count);

            var few = new ObservableCollection<Task> { Due(0), Due(0), Due(20), Due(20) };
            var view = new GroupedCollectionViewSource<int, Task>(few, TaskGrouping.For, task => true, SortOrder.Ascending);

            view.SetFilterAndSort(task => true, SortOrder.Descending);
            Assert.Equal(new[] { "Due Later", "Due Today" }, view.View.Select(g => g.Name));
        }
    }
}
