namespace FenleDor.Scheduling
{
    public enum AgendaEntryType
    {
        Class,

        /// <summary>
        ///     The calendar's name for <see cref="Class"/>; both name the same value.
        /// </summary>
        ClassEvent = Class,

        Exam
    }
}
