/*
 * The kind of a Reminder: a class, an exam, or next-day tasks.
 */
namespace FenleDor.Reminders
{
    public enum ReminderType
    {
        Class,
        Exam,
        Task
    }
}
