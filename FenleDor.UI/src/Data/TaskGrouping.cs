/*
 * Sorts a task into one of six list groups, each with a key, a header name and a colour, checking
 * completion first, then overdue, then the days until the due date.
 */
using System.Drawing;
using FenleDor.Data.UI;
using FenleDor.ObjectModel;
using Task = FenleDor.Data.Task;

namespace FenleDor.UI.Data
{
    /// <summary>
    /// The list group of a task by how soon it is due. The key orders the groups: overdue, today,
    /// tomorrow, this week, later, and completed tasks last.
    /// </summary>
    public class TaskGrouping : Grouping<int, Task>, IUIGrouping
    {
        /// <summary>
        /// The header id is the order key, so every task in one group shares the same id.
        /// </summary>
        public long Id => Key;

        public Color Color { get; }

        public TaskGrouping(int key, string name, Color color) : base(key)
        {
            this.Name = name;
            this.Color = color;
        }

        public static TaskGrouping For(Task task)
        {
            var today = DateTimeEx.Today;
            // The due date's time of day is dropped before subtracting, so the gap compares days
            // only.
            var days = (task.DueDate.Date - today).TotalDays;

            // Checked first, so a completed task that is past due goes to Completed, not Overdue.
            if (task.IsComplete)
            {
                return new TaskGrouping(5, "Completed", UserColors.Okay);
            }

            if (task.IsOverdue)
            {
                return new TaskGrouping(0, "Overdue", UserColors.Attention);
            }

            // Reached only for tasks neither complete nor overdue; a gap of zero or less means Due
            // Today.
            if (days <= 0)
            {
                return new TaskGrouping(1, "Due Today", UserColors.Attention);
            }

            if (days <= 1)
            {
                return new TaskGrouping(2, "Due Tomorrow", UserColors.Warning);
            }

            // For example, a gap of 1 stops at Due Tomorrow, gaps of 2 to 7 land here, and 8 goes
            // to Due Later.
            if (days <= 7)
            {
                return new TaskGrouping(3, "Due In The Next 7 Days", UserColors.Warning);
            }

            return new TaskGrouping(4, "Due Later", UserColors.Todo);
        }

        string IUIGrouping.Name => Name;
    }
}
