namespace FenleDor.Sync
{
    public static class SyncableExtensions
    {
        /// <summary>
        /// Marks a changed item for the next sync.
        /// </summary>
        public static void Syncify(this ISimpleSyncable item)
        {
            item.NeedsSyncing = true;
        }
    }
}
