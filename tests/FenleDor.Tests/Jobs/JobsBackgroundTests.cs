using System;
using System.Linq;
using Android.Content;
using Android.OS;
using FenleDor.Data;
using FenleDor.Data.Store;
using FenleDor.Droid.Services;
using FenleDor.Reminders;
using FenleDor.Services;
using FenleDor.Sync;
using FenleDor.UI.ViewModels;
using Firebase.Messaging;
using MvvmCross;
using Xunit;
using DataTask = FenleDor.Data.Task;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsBackgroundTests
    {
        [Fact]
        public void Job25_TheComingRemindersAreAlarmedAndEachAlarmPostsItsNotification()
        {
            using (var host = JobSteps.SignedIn())
            {
                host.Await(JobSteps.AddExamAndTasksAsync);

                // The app's timer works the reminders out; then each of their alarms goes off.
                host.Fire(host.Alarms.Single());
                host.Until(() => host.AlarmedReminders().Length == 2);
                var reminders = host.AlarmedReminders();
                Assert.Equal(new[] { ReminderType.Exam, ReminderType.Task }, reminders.Select(x => x.Type));
                Assert.Equal(new[] { "Lab report", "Worksheet" }, reminders[1].Lines.OrderBy(x => x));

                host.Alarms.Where(x => x.Operation.Intent.HasExtra("REMINDER")).ToList().ForEach(host.Fire);
                // A broadcast without a reminder (a stale alarm of an old version) posts nothing.
                new ReminderBroadcastReceiver().OnReceive(host.Application, new Intent(host.Application, typeof(ReminderBroadcastReceiver)));

                Assert.Equal(new[] { "2 tasks due tomorrow", "Chemistry: Paper 1" }, host.Notifications.Values.Select(x => x.ContentTitle).OrderBy(x => x));
                Assert.EndsWith(" + 1 more", host.Notifications.Values.Single(x => x.ContentTitle.Contains("tasks")).ContentText);
            }
        }

        [Fact]
        public void Job26_TheStartAndABootArmTheTimerOnceAndEachTickSetsTheRemindersOfWhatSyncBrought()
        {
            using (var host = new JobHost())
            {
                using (var tablet = host.OtherDevice("tomas@example.org", "battery staple"))
                {
                    var chemistry = new Subject { Guid = Guid.NewGuid(), Name = "Chemistry", Color = "green", CreatedAt = DateTime.UtcNow, NeedsSyncing = true };
                    host.Await(async () =>
                    {
                        await tablet.DataStore.AddAsync(chemistry);
                        await tablet.DataStore.AddAsync(new Exam { Guid = Guid.NewGuid(), SubjectGuid = chemistry.Guid, Module = "Paper 1", Date = JobSteps.Tomorrow.AddHours(10), Duration = 60, CreatedAt = DateTime.UtcNow, NeedsSyncing = true });
                        await tablet.Sync.SyncAsync();
                    });
                }

                host.SignIn("tomas@example.org", "battery staple");
                var timer = Assert.Single(host.Alarms);
                Assert.Equal(TimeSpan.FromHours(12).TotalMilliseconds, timer.IntervalMillis);

                // A reboot arms the same timer again.
                new OnBootReceiver().OnReceive(host.Application, new Intent(Intent.ActionBootCompleted));
                timer = Assert.Single(host.Alarms);

                host.Fire(timer);
                host.Until(() => host.AlarmedReminders().Length == 1);
                Assert.Equal("Chemistry: Paper 1", host.AlarmedReminders()[0].Title);
                Assert.Contains(timer, host.Alarms);
            }
        }

        [Fact]
        public void Job27_SyncPushesLocalChangesAndPullsTheServersIntoTheTaskList()
        {
            using (var host = JobSteps.SignedIn())
            using (var tablet = host.OtherDevice("tomas@example.org", "battery staple"))
            {
                var chemistry = host.Await(() => JobSteps.AddSubjectAsync("Chemistry"));
                host.Await(() => Mvx.IoCProvider.Resolve<ITaskRepository>().AddOrUpdateAsync(new DataTask { SubjectGuid = chemistry.Guid, Title = "Lab report", DueDate = JobSteps.Tomorrow }));
                var list = host.Navigate<TasksViewModel>();
                host.Until(() => list.Items.Count == 1);
                host.Settle();

                var fromTablet = new DataTask { Guid = Guid.NewGuid(), SubjectGuid = chemistry.Guid, Title = "Read chapter 4", DueDate = JobSteps.Tomorrow.AddDays(2), CreatedAt = DateTime.UtcNow, NeedsSyncing = true };
                host.Await(async () =>
                {
                    await tablet.Sync.SyncAsync();
                    await tablet.DataStore.AddAsync(fromTablet);
                    await tablet.Sync.SyncAsync();
                });
                Assert.Contains(host.Await(() => tablet.DataStore.GetAsync<DataTask>(x => true)), x => x.Title == "Lab report");

                Mvx.IoCProvider.Resolve<ISyncService>().TrySync();
                host.Until(() => list.Items.Any(x => x.Guid == fromTablet.Guid));
                Assert.Equal(2, list.Items.Count);
            }
        }

        [Fact]
        public void Job28_TheTokenIsRegisteredAndADataMessageSyncsWhileANotificationMessageIsShown()
        {
            using (var host = JobSteps.SignedIn())
            {
                host.Await(() => Mvx.IoCProvider.Resolve<IPushNotificationService>().RegisterTokenAsync("fcm-second-token"));
                host.Settle();

                var pending = new Subject { Guid = Guid.NewGuid(), Name = "History", Color = "red", CreatedAt = DateTime.UtcNow, NeedsSyncing = true };
                host.Await(() => Mvx.IoCProvider.Resolve<IDataStore>().AddAsync(pending));

                foreach (var (key, value) in new[] { ("type", "sync"), ("gcm.n.title", "Planner news") })
                {
                    var bundle = new Bundle();
                    bundle.PutString(key, value);
                    new CalvezaFirebaseMessagingService().OnMessageReceived(new RemoteMessage(bundle));
                }

                host.Until(() => !host.Await(() => Mvx.IoCProvider.Resolve<IDataStore>().GetAsync<Subject>(pending.Guid)).NeedsSyncing);
                Assert.Equal("Planner news", Assert.Single(host.Notifications.Values).ContentTitle);
            }
        }
    }
}
