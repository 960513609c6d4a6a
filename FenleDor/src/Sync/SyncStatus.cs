namespace FenleDor.Sync
{
    /// <summary>
    /// Idle is the first member and so the default, so an unset status reads as Idle.
    /// </summary>
    public enum SyncStatus
    {
        Idle,
        Starting,
        InProgress
    }
}
