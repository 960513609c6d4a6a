// Stand-in for SQLite-Net Extensions' OnDeleteAction (the forked version this project used).
namespace SQLiteNetExtensions.Attributes
{
    /// <summary>
    /// What deleting the referenced row means for the row that holds the foreign key.
    /// </summary>
    public enum OnDeleteAction
    {
        None,
        Cascade
    }
}
