/*
 * Checks that a build whose version is below the API's minimum gets a countdown in days to the
 * update deadline, but only after a sync completes. The service built with the default
 * configuration keeps no countdown.
 */
using System;
using System.Threading;
using FenleDor.Configuration;
using FenleDor.Services;
using FenleDor.Versioning;
using Xunit;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Tests.Services
{
    [Collection(ApiServerCollection.Name)]
    public class ForceUpdateTests
    {
        [Fact]
        public async Task AVersionOlderThanTheApisMinimumMustUpdateByItsDeadline()
        {
            using (var client = new SignedInClient("tomas@example.org", "battery staple"))
            {
                var current = new ForceUpdateService(new UpgradeService(client.Storage), client.Storage, client.Api, client.Sync);
                // The older service must be built while this override is in place. Current is
                // reset afterwards, yet that service still acts as version 0.9.0.
                CalvezaConfig.Current = new OlderAppConfig();
                var older = new ForceUpdateService(new UpgradeService(client.Storage), client.Storage, client.Api, client.Sync);
                CalvezaConfig.Current = null;

                // int.MaxValue means no deadline is known, as before any sync.
                Assert.Equal(int.MaxValue, older.RemainingDaysForForceUpdate);

                await client.Sync.SyncAsync();

                // The API's answer (seed.json: 1.0.0 by 2027-03-01) is fetched once the sync completed.
                Assert.True(SpinWait.SpinUntil(() => older.RemainingDaysForForceUpdate != int.MaxValue, 5000));
                Assert.Equal((new DateTime(2027, 3, 1) - DateTime.Today).Days, older.RemainingDaysForForceUpdate);
                Assert.Equal(int.MaxValue, current.RemainingDaysForForceUpdate);
            }
        }

        private sealed class OlderAppConfig : CalvezaConfig
        {
            public override string AppVersionName => "0.9.0";
        }
    }
}
