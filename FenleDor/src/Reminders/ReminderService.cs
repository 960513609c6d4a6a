/*
 * Rebuilds the device's scheduled reminders from the agenda and the task store. RunAsync loads the
 * device settings and, when reminders are enabled, asks GetRemindersAsync for the coming days. It
 * then clears the scheduler and schedules each reminder. GetRemindersAsync walks each date,
 * turning agenda entries into reminders through ForEntry and gathering the next day's incomplete
 * tasks into one reminder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Scheduling;

namespace FenleDor.Reminders
{
    /// <summary>
    /// Works out the reminders of the coming days from the device's reminder settings: each class
    /// and exam its chosen minutes before it starts (none on holidays for classes), and the
    /// incomplete tasks due the next day together at the chosen time of day. Only reminders still
    /// ahead are handed to the scheduler, which first forgets the old ones.
    /// </summary>
    public class ReminderService : IReminderService
    {
        /// <summary>
        /// The range is inclusive: the loop covers today plus three more dates, four in all.
        /// </summary>
        public const int LookAheadDays = 3;

        private readonly IReminderScheduler _reminderScheduler;
        private readonly IAgendaScheduler _agendaScheduler;
        private readonly ITaskRepository _taskRepository;

        public ReminderService(IReminderScheduler reminderScheduler, IAgendaScheduler agendaScheduler, ITaskRepository taskRepository)
        {
            _reminderScheduler = reminderScheduler;
            _agendaScheduler = agendaScheduler;
            _taskRepository = taskRepository;
        }

        public async Task RunAsync()
        {
            DeviceSettings settings;

            using (var settingsRepository = new SettingsRepository())
            {
                settings = await settingsRepository.GetDeviceSettingsAsync().ConfigureAwait(false);
            }

            var reminders = settings.RemindersEnabled ? await GetRemindersAsync(settings, DateTimeEx.Now).ConfigureAwait(false) : new List<Reminder>();

            // Clearing happens even when the list is empty, so turning reminders off removes those
            // already scheduled.
            _reminderScheduler.ClearReminders();

            foreach (var reminder in reminders)
            {
                _reminderScheduler.ScheduleReminder(reminder);
            }
        }

        private async Task<List<Reminder>> GetRemindersAsync(DeviceSettings settings, DateTime now)
        {
            var reminders = new List<Reminder>();

            for (var date = now.Date; date <= now.Date.AddDays(LookAheadDays); date = date.AddDays(1))
            {
                var day = await _agendaScheduler.GetDayForDateAsync(date, AgendaSchedulerOptions.SuppressClassesWhenHoliday).ConfigureAwait(false);

                foreach (var entry in day.Entries)
                {
                    var enabled = entry.IsClass ? settings.ClassRemindersEnabled : settings.ExamRemindersEnabled;
                    // The ReminderTime value is cast and used directly as a minute count, and a
                    // null setting falls back to FifteenMinutesBefore.
                    var minutesBefore = (int)((entry.IsClass ? settings.ClassReminderTime : settings.ExamReminderTime) ?? ReminderTime.FifteenMinutesBefore);

                    // An entry that is neither a class nor an exam was given the exam setting, but
                    // this test skips it.
                    if (enabled && (entry.IsClass || entry.IsExam))
                    {
                        reminders.Add(ForEntry(entry, minutesBefore));
                    }
                }

                if (settings.TaskRemindersEnabled)
                {
                    // These are the tasks due the day after date, so Monday's reminder lists
                    // Tuesday's incomplete tasks.
                    var tasks = (await _taskRepository.GetByDueDateAsync(date.AddDays(1)).ConfigureAwait(false)).Where(x => x.IsIncomplete).ToList();

                    if (tasks.Any())
                    {
                        // With a TaskReminderTime of 18:00, the reminder fires at 18:00 on date.
                        // Three tasks give the title "3 tasks due tomorrow", and the message shows
                        // the first task's title.
                        reminders.Add(new Reminder
                        {
                            Type = ReminderType.Task,
                            Time = date + settings.TaskReminderTime,
                            Title = tasks.Count == 1 ? "1 task due tomorrow" : $"{tasks.Count} tasks due tomorrow",
                            Message = tasks[0].Title,
                            Lines = tasks.Select(x => x.Title).ToList()
                        });
                    }
                }
            }

            // Only strictly later times are kept. Run at 08:50, a 09:00 class with a 15-minute
            // lead gets an 08:45 time and is dropped.
            return reminders.Where(x => x.Time > now).ToList();
        }

        private static Reminder ForEntry(AgendaEntry entry, int minutesBefore)
        {
            // Example message: "Starts at 9:00 in Room 4". The location part is left out when it
            // is empty, and the time uses the culture's short format.
            var reminder = new Reminder
            {
                Type = entry.IsClass ? ReminderType.Class : ReminderType.Exam,
                Guid = entry.BaseGuid,
                Time = entry.StartTime.AddMinutes(-minutesBefore),
                Title = entry.Title,
                Message = $"{(entry.IsClass ? "Starts" : "Exam starts")} at {entry.StartTime:t}" + (String.IsNullOrEmpty(entry.Location) ? String.Empty : $" in {entry.Location}"),
                Color = entry.Color
            };

            // Only a scheduled class that has a ClassTime gets the TimeGuid extra; any other entry
            // has null Extras.
            if (entry.Base is ScheduledClass scheduledClass && scheduledClass.ClassTime != null)
            {
                reminder.Extras = new Dictionary<string, string> { { "TimeGuid", scheduledClass.ClassTime.Guid.ToString() } };
            }

            return reminder;
        }
    }
}
