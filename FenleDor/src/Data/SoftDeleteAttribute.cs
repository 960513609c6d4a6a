using System;

namespace FenleDor.Data
{
    /// <summary>
    /// Marks the column whose date stands for a deleted row; such rows stay stored for sync.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SoftDeleteAttribute : Attribute
    {
    }
}
