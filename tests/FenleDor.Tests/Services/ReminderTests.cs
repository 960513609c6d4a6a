/*
 * Runs ReminderService against a RecordingReminderScheduler and checks what it schedules.
 * AddDataAsync stores a one-hour exam at 10:00 tomorrow and two tasks due the day after, one
 * already at full progress. RunAsync stores the device settings first and then builds a new
 * scheduler and service, so each run follows the settings just saved.
 */
using System;
using System.Linq;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Data.Store;
using FenleDor.Reminders;
using FenleDor.Scheduling;
using FenleDor.Tests.TestSupport;
using Xunit;
using Task = System.Threading.Tasks.Task;
using DataTask = FenleDor.Data.Task;

namespace FenleDor.Tests.Services
{
    public class ReminderTests : IDisposable
    {
        private readonly TempStorage _storage = new TempStorage();
        private readonly RecordingReminderScheduler _scheduler = new RecordingReminderScheduler();
        /// <summary>
        /// Taken once per test, so the stored data and the expected times share the same day.
        /// </summary>
        private readonly DateTime _tomorrow = DateTime.Today.AddDays(1);

        public ReminderTests()
        {
            User.Current = new User { Id = 7 };
        }

        public void Dispose()
        {
            _storage.Dispose();
        }

        private async Task AddDataAsync()
        {
            var dataStore = _storage.DataStore;
            var subject = new Subject { Guid = Guid.NewGuid(), Name = "Chemistry", Color = "green" };
            await dataStore.AddAsync(subject);
            await dataStore.AddAsync(new Exam { Guid = Guid.NewGuid(), SubjectGuid = subject.Guid, Date = _tomorrow.AddHours(10), Duration = 60 });
            await dataStore.AddAsync(new DataTask { Guid = Guid.NewGuid(), SubjectGuid = subject.Guid, Title = "Lab report", DueDate = _tomorrow.AddDays(1) });
            await dataStore.AddAsync(new DataTask { Guid = Guid.NewGuid(), SubjectGuid = subject.Guid, Title = "Worksheet", DueDate = _tomorrow.AddDays(1), Progress = 100 });
        }

        private async Task RunAsync(DeviceSettings settings)
        {
            using (var settingsRepository = new SettingsRepository())
            {
                await settingsRepository.PersistDeviceSettingsAsync(settings);
            }

            var agenda = new AgendaScheduler(new ClassRepository(), new ExamRepository(), new AcademicYearRepository(), new TaskRepository(), _storage.DataStore);
            await new ReminderService(_scheduler, agenda, new TaskRepository()).RunAsync();
        }

        [Fact]
        public async Task RemindersFollowTheDeviceSettings()
        {
            await AddDataAsync();
            await RunAsync(new DeviceSettings { ExamReminderTime = ReminderTime.HalfHourBefore, TaskReminderTime = new TimeSpan(19, 0, 0) });

            var exam = Assert.Single(_scheduler.Scheduled, x => x.Type == ReminderType.Exam);
            // Half an hour before the 10:00 exam is 9:30 tomorrow.
            Assert.Equal(_tomorrow.AddHours(9.5), exam.Time);

            // Only the incomplete task due the day after tomorrow, reminded tomorrow evening.
            var tasks = Assert.Single(_scheduler.Scheduled, x => x.Type == ReminderType.Task);
            Assert.Equal(_tomorrow.AddHours(19), tasks.Time);
            Assert.Equal(new[] { "Lab report" }, tasks.Lines);
            Assert.All(_scheduler.Scheduled, x => Assert.True(x.Time > DateTime.Now));

            // Scheduled is the same list across runs, and only ClearReminders empties it. The
            // first run's exam reminder being gone shows that the service clears before it
            // schedules again.
            await RunAsync(new DeviceSettings { ExamRemindersEnabled = false });
            Assert.DoesNotContain(_scheduler.Scheduled, x => x.Type == ReminderType.Exam);
            Assert.Contains(_scheduler.Scheduled, x => x.Type == ReminderType.Task);

            // With RemindersEnabled off, neither task nor exam reminders are scheduled, whatever
            // the other settings are.
            await RunAsync(new DeviceSettings { RemindersEnabled = false });
            Assert.Empty(_scheduler.Scheduled);
        }
    }
}
