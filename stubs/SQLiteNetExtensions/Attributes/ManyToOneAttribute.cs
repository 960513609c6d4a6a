// Stand-in for SQLite-Net Extensions' ManyToOneAttribute.
using SQLite;

namespace SQLiteNetExtensions.Attributes
{
    /// <summary>
    /// Marks a property that holds the row referenced by this type's foreign key of the
    /// property's type. sqlite-net does not store it (it is an IgnoreAttribute).
    /// </summary>
    public class ManyToOneAttribute : IgnoreAttribute
    {
    }
}
