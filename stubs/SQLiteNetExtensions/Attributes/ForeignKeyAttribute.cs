// Stand-in for SQLite-Net Extensions' ForeignKeyAttribute (the forked version this project used).
using System;

namespace SQLiteNetExtensions.Attributes
{
    /// <summary>
    /// Marks the property that holds the primary key of a row of ForeignType.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ForeignKeyAttribute : Attribute
    {
        public ForeignKeyAttribute(Type foreignType)
        {
            ForeignType = foreignType;
        }

        public Type ForeignType { get; }

        public OnDeleteAction OnDeleteAction { get; set; }
    }
}
