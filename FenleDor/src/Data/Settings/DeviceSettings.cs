/*
 * Holds this device's reminder preferences as bindable properties, and each setter raises change
 * notification through SetProperty. Every reminder kind starts enabled. Class reminders default to
 * fifteen minutes ahead, exam reminders to half an hour ahead and the task reminder to 18:00.
 * NeedsSyncing stays out of the JSON, while UpdatedAt and the preferences are written under
 * snake_case names.
 */
using System;
using FenleDor.ObjectModel;
using FenleDor.Sync;
using Newtonsoft.Json;

namespace FenleDor.Data.Settings
{
    /// <summary>
    /// Settings of this device (reminders), kept in a JSON file and synced as a whole.
    /// </summary>
    [JsonObject]
    public class DeviceSettings : BindableBase, ISimpleSyncable
    {
        private bool _needsSyncing;

        /// <summary>
        /// JsonIgnore keeps this local flag out of the saved and synced JSON, so a copy read back
        /// from JSON starts with false.
        /// </summary>
        [JsonIgnore]
        public bool NeedsSyncing
        {
            get => _needsSyncing;
            set => SetProperty(ref _needsSyncing, value);
        }

        private DateTime? _updatedAt;

        /// <summary>
        /// Nullable, so a new instance has no update time until one is set.
        /// </summary>
        [JsonProperty("updated_at")]
        public DateTime? UpdatedAt
        {
            get => _updatedAt;
            set => SetProperty(ref _updatedAt, value);
        }

        private bool _remindersEnabled = true;

        [JsonProperty("reminders_enabled")]
        public bool RemindersEnabled
        {
            get => _remindersEnabled;
            set => SetProperty(ref _remindersEnabled, value);
        }

        private bool _classRemindersEnabled = true;

        [JsonProperty("class_reminders_enabled")]
        public bool ClassRemindersEnabled
        {
            get => _classRemindersEnabled;
            set => SetProperty(ref _classRemindersEnabled, value);
        }

        /// <summary>
        /// Nullable, so the JSON may hold null instead of one of the ReminderTime minute counts; it
        /// defaults to 15 minutes.
        /// </summary>
        private ReminderTime? _classReminderTime = ReminderTime.FifteenMinutesBefore;

        [JsonProperty("class_reminder_time")]
        public ReminderTime? ClassReminderTime
        {
            get => _classReminderTime;
            set => SetProperty(ref _classReminderTime, value);
        }

        private bool _examRemindersEnabled = true;

        [JsonProperty("exam_reminders_enabled")]
        public bool ExamRemindersEnabled
        {
            get => _examRemindersEnabled;
            set => SetProperty(ref _examRemindersEnabled, value);
        }

        private ReminderTime? _examReminderTime = ReminderTime.HalfHourBefore;

        [JsonProperty("exam_reminder_time")]
        public ReminderTime? ExamReminderTime
        {
            get => _examReminderTime;
            set => SetProperty(ref _examReminderTime, value);
        }

        private bool _taskRemindersEnabled = true;

        [JsonProperty("task_reminders_enabled")]
        public bool TaskRemindersEnabled
        {
            get => _taskRemindersEnabled;
            set => SetProperty(ref _taskRemindersEnabled, value);
        }

        /// <summary>
        /// Defaults to 18:00, a TimeSpan of 18 hours after midnight.
        /// </summary>
        private TimeSpan _taskReminderTime = new TimeSpan(18, 0, 0);

        /// <summary>
        /// The time of day at which tasks due the next day are reminded of.
        /// </summary>
        [JsonProperty("task_reminder_time")]
        public TimeSpan TaskReminderTime
        {
            get => _taskReminderTime;
            set => SetProperty(ref _taskReminderTime, value);
        }
    }
}
