using System;

namespace FenleDor.Sync
{
    /// <summary>
    /// Something whose local changes are sent to the API by the next sync.
    /// </summary>
    public interface ISimpleSyncable
    {
        bool NeedsSyncing { get; set; }

        DateTime? UpdatedAt { get; set; }
    }
}
