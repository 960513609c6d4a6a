namespace FenleDor.Data
{
    /// <summary>
    /// What <see cref="Task.GetState"/> reports; DueSoon is another name for Warning.
    /// </summary>
    public enum TaskState
    {
        Upcoming,
        Okay,
        Warning,
        Overdue,
        Complete,
        Late,
        Rescheduled,
        DueSoon = Warning
    }
}
