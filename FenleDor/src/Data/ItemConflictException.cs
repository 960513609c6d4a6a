using System;
using System.Collections.Generic;

namespace FenleDor.Data
{
    /// <summary>
    /// Thrown when stored items clash with one being saved; the save does not happen.
    /// </summary>
    public class ItemConflictException<T> : Exception
    {
        public IEnumerable<T> ConflictingItems { get; }

        public ItemConflictException(IEnumerable<T> conflictingItems)
            : base($"The {typeof(T).Name} conflicts with one or more existing items.")
        {
            ConflictingItems = conflictingItems;
        }
    }
}
