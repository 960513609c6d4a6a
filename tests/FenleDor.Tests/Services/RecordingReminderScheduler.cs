using System.Collections.Generic;
using FenleDor.Reminders;

namespace FenleDor.Tests.Services
{
    /// <summary>
    /// Keeps the reminders it is given, as the platform's alarms would.
    /// </summary>
    public class RecordingReminderScheduler : IReminderScheduler
    {
        public List<Reminder> Scheduled { get; } = new List<Reminder>();

        public bool ScheduleReminder(Reminder reminder)
        {
            Scheduled.Add(reminder);
            return true;
        }

        public void ClearReminders()
        {
            Scheduled.Clear();
        }
    }
}
