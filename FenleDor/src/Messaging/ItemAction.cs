namespace FenleDor.Messaging
{
    /// <summary>
    /// What was done to the entity of an EntityEventMessage. The screens use several names for
    /// each of the three actions; the names of one action are equal, so every handler sees it.
    /// </summary>
    public enum ItemAction
    {
        Add,
        Added = Add,
        Create = Add,
        Insert = Add,
        Update,
        Updated = Update,
        Save = Update,
        Delete,
        Deleted = Delete
    }
}
