namespace FenleDor.Sync
{
    /// <summary>
    /// What asked for a sync. Every kind runs the same full exchange; the kind is passed on in the
    /// status events.
    /// </summary>
    public enum SyncTriggerKind
    {
        Data,
        DataChange,
        Settings,
        Bidirectional,
        User,
        Silent
    }
}
