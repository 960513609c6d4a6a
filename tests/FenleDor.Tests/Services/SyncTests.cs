using System;
using System.Linq;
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
                var task = new DataTask { Guid = Guid.NewGuid(), SubjectGuid = Guid.NewGuid(), Title = "Read chapter 4", DueDate = DateTime.Today.AddDays(2), CreatedAt = DateTime.UtcNow, NeedsSyncing = true };
                await phone.DataStore.AddAsync(task);
                await phone.Sync.SyncAsync();

                SyncCompletedEventArgs received = null;
                tablet.Sync.Completed += (s, e) => received = e;
                await tablet.Sync.SyncAsync();

                Assert.Contains(received.ModifiedTasks, x => x.Guid == task.Guid && x.Title == "Read chapter 4");

                var copy = await tablet.DataStore.GetAsync<DataTask>(task.Guid);
                copy.Title = "Read chapter 5";
                copy.NeedsSyncing = true;
                await tablet.DataStore.UpdateAsync(copy);
                await tablet.Sync.SyncAsync();

                await phone.Sync.SyncAsync();
                var changed = await phone.DataStore.GetAsync<DataTask>(task.Guid);

                Assert.Equal("Read chapter 5", changed.Title);
                Assert.False(changed.NeedsSyncing);
                Assert.Empty(await phone.DataStore.GetAsync<DataTask>(x => x.NeedsSyncing));
            }
        }
    }
}
