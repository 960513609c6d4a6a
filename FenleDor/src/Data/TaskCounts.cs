namespace FenleDor.Data
{
    /// <summary>
    /// One row of counts for a scheduled class, filled by column name from SQL.
    /// </summary>
    public class TaskCounts
    {
        public int Complete { get; set; }
        public int Incomplete { get; set; }
        public int Overdue { get; set; }
    }
}
