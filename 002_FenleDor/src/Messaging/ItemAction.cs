namespace FenleDor.Messaging
{
    /// <summary>
    /// What was done to the entity of an EntityEventMessage.
    /// </summary>
    public enum ItemAction
    {
        Add,
        Added,
        Create,
        Insert,
        Save,
        Update,
        Updated,
        Delete,
        Deleted
    }
}
