namespace FenleDor.Reminders
{
    /// <summary>
    /// The platform's alarms that show reminders.
    /// </summary>
    public interface IReminderScheduler
    {
        bool ScheduleReminder(Reminder reminder);

        void ClearReminders();
    }
}
