namespace FenleDor.Data.Filters
{
    public static class TaskFilter
    {
        /// <summary>
        /// Incomplete tasks, and complete ones not yet due.
        /// </summary>
        public static bool FilterCurrentPredicate(Task task)
        {
            return task.IsIncomplete || task.DueDate.Date >= DateTimeEx.Today;
        }

        public static bool FilterPastPredicate(Task task)
        {
            return !FilterCurrentPredicate(task);
        }
    }
}
