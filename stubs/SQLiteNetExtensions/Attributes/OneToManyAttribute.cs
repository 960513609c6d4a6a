// Stand-in for SQLite-Net Extensions' OneToManyAttribute.
using SQLite;

namespace SQLiteNetExtensions.Attributes
{
    /// <summary>
    /// Marks a collection property that holds the rows whose foreign key references this row.
    /// sqlite-net does not store it (it is an IgnoreAttribute).
    /// </summary>
    public class OneToManyAttribute : IgnoreAttribute
    {
    }
}
