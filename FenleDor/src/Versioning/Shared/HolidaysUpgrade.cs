using System;
using System.Threading.Tasks;
using MvvmCross;
using FenleDor.Sync;

namespace FenleDor.Versioning.Shared
{
    /// <summary>
    /// Holidays became rows of their own, synced in the "holidays" table. Those already on the
    /// server were stored before this device's sync timestamp and would never be sent, so the
    /// timestamp is dropped: the sync that follows the upgrade fetches every row, holidays included.
    /// </summary>
    public abstract class HolidaysUpgrade : IUpgrade
    {
        public abstract Version FromVersion { get; }
        public abstract Version ToVersion { get; }

        public Task<bool> DoUpgradeAsync()
        {
            Mvx.IoCProvider.Resolve<ISyncService>().Reset();

            return Task.FromResult(true);
        }
    }
}
