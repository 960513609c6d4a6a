/*
 * Signs two devices in to one account against the API server and checks that sync carries changes
 * both ways. A task added on one device reaches the other, is edited there, and comes back with no
 * row left flagged for syncing. Settings changed while a sync is in progress must survive that
 * sync, go out with the next one, and reach the second device.
 */
using System;
using System.Linq;
using FenleDor.Authorization;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Sync;
using Xunit;
using Task = System.Threading.Tasks.Task;
using DataTask = FenleDor.Data.Task;

namespace FenleDor.Tests.Services
{
    [Collection(ApiServerCollection.Name)]
    public class SyncTests
    {
        [Fact]
        public async Task AChangedRowTravelsBetweenTwoClients()
        {
            using (var phone = new SignedInClient("tomas@example.org", "battery staple"))
            using (var tablet = new SignedInClient("tomas@example.org", "battery staple"))
            {
                // NeedsSyncing marks the row as a local change, so the phone's next sync sends it.
                var task = new DataTask { Guid = Guid.NewGuid(), SubjectGuid = Guid.NewGuid(), Title = "Read chapter 4", DueDate = DateTime.Today.AddDays(2), CreatedAt = DateTime.UtcNow, NeedsSyncing = true };
                await phone.DataStore.AddAsync(task);
                await phone.Sync.SyncAsync();

                SyncCompletedEventArgs received = null;
                // The handler keeps the Completed event so the assertion can read what this sync
                // received.
                tablet.Sync.Completed += (s, e) => received = e;
                await tablet.Sync.SyncAsync();

                // If Completed never fired, received is still null and this line throws instead of
                // failing the assertion.
                Assert.Contains(received.ModifiedTasks, x => x.Guid == task.Guid && x.Title == "Read chapter 4");

                var copy = await tablet.DataStore.GetAsync<DataTask>(task.Guid);
                copy.Title = "Read chapter 5";
                // The edit is flagged so the tablet's sync sends it back to the server.
                copy.NeedsSyncing = true;
                await tablet.DataStore.UpdateAsync(copy);
                await tablet.Sync.SyncAsync();

                // The phone pulls the tablet's edit; its copy must then hold the new title, with
                // the received row stored as no longer needing a sync.
                await phone.Sync.SyncAsync();
                var changed = await phone.DataStore.GetAsync<DataTask>(task.Guid);

                Assert.Equal("Read chapter 5", changed.Title);
                Assert.False(changed.NeedsSyncing);
                Assert.Empty(await phone.DataStore.GetAsync<DataTask>(x => x.NeedsSyncing));
            }
        }

        [Fact]
        public async Task SettingsChangedWhileASyncRunsAreKeptAndGoWithTheNext()
        {
            using (var phone = new SignedInClient("tomas@example.org", "battery staple"))
            using (var tablet = new SignedInClient("tomas@example.org", "battery staple"))
            {
                var users = new UserStore(phone.Storage);
                // Signing in again returns the full user, which is persisted so GetCurrentUser can
                // return it with its settings.
                await users.PersistUserAsync((await new AuthorizationService(phone.Api, phone.Storage).AuthorizeCredentials("tomas@example.org", "battery staple")).User);
                // This second SyncService works over the UserStore that was just filled, so the
                // settings object held below is the one the sync reads.
                var sync = new SyncService(phone.Api, phone.DataStore, phone.DataStore, users, phone.Storage, null);
                var settings = users.GetCurrentUser().Settings;
                settings.DefaultDuration = 55;
                settings.UpdatedAt = DateTime.UtcNow;
                settings.Syncify();
                var timetable = TimetableSettings.Default;
                timetable.Syncify();
                await phone.DataStore.SetSingleton(timetable);

                // The dashboard and the timetable's days are changed on the phone while the sync that sends the duration is on its way.
                EventHandler<SyncStatusChangedEventArgs> changeDashboard = (s, e) =>
                {
                    // Only the change to InProgress acts, so the edit happens once, after the sync
                    // has started; the later return to idle is ignored.
                    if (e.NewStatus != SyncStatus.InProgress) return;
                    settings.DashboardTasksTimescale = DashboardTasksTimescale.FourteenDays;
                    // Stamped one second after the duration change, so it is the newer of the two
                    // edits.
                    settings.UpdatedAt = DateTime.UtcNow.AddSeconds(1);
                    settings.Syncify();
                    timetable.Days = DaysOfWeek.All;
                    timetable.UpdatedAt = settings.UpdatedAt;
                    // Wait blocks inside the handler, so the timetable is stored before control
                    // returns to the running sync.
                    phone.DataStore.SetSingleton(timetable).Wait();
                };
                sync.StatusChanged += changeDashboard;
                await sync.SyncAsync();
                // Unhooked so the second sync does not edit again; that sync sends what changed
                // during the first.
                sync.StatusChanged -= changeDashboard;
                await sync.SyncAsync();

                // The first sync's result must not have overwritten the dashboard value set while
                // it ran.
                Assert.Equal(DashboardTasksTimescale.FourteenDays, users.GetCurrentUser().Settings.DashboardTasksTimescale);
                SyncCompletedEventArgs received = null;
                tablet.Sync.Completed += (s, e) => received = e;
                await tablet.Sync.SyncAsync();
                // The tablet gets both values: 55 from the first sync and FourteenDays from the
                // second.
                Assert.Equal((55, DashboardTasksTimescale.FourteenDays), (received.User.Settings.DefaultDuration, received.User.Settings.DashboardTasksTimescale));
                Assert.Equal(DaysOfWeek.All, (await tablet.DataStore.GetSingleton<TimetableSettings>()).Days);
            }
        }
    }
}
