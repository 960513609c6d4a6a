using System;

namespace FenleDor.Sync
{
    /// <summary>
    /// A row synced one by one: known by its Guid, stamped by the API with the timestamp of its
    /// last stored change.
    /// </summary>
    public interface ISyncable : ISimpleSyncable
    {
        Guid Guid { get; set; }

        string Timestamp { get; set; }
    }
}
