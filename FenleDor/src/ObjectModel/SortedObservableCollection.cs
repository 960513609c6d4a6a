/*
 * Keeps an ObservableCollection ordered by a key. Add, Insert and AddRange all go through
 * InsertItem, which ignores the requested index and places the item after every item whose key
 * does not compare greater. Items with equal keys stay in the order they were added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FenleDor.ObjectModel
{
    /// <summary>
    /// An observable collection that keeps its items ordered by a key: every item added is
    /// inserted at its sorted place, after the items with an equal key.
    /// </summary>
    public class SortedObservableCollection<T> : ObservableCollection<T>
    {
        private readonly Func<T, object> _sortKey;
        private readonly SortDirection _direction;

        public SortedObservableCollection(Func<T, object> sortKey)
            : this(sortKey, new T[0])
        {
        }

        public SortedObservableCollection(Func<T, object> sortKey, IEnumerable<T> items, SortDirection direction = SortDirection.Ascending)
        {
            // These are set before AddRange because each added item is placed through InsertItem,
            // which reads them.
            _sortKey = sortKey;
            _direction = direction;

            AddRange(items);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            var key = _sortKey(item);
            // Walks back from the end. With keys 1, 3, 5 and a new 3, it stops at index 2, after
            // the existing 3.
            var sortedIndex = Count;

            while (sortedIndex > 0 && Compare(_sortKey(this[sortedIndex - 1]), key) > 0)
            {
                sortedIndex--;
            }

            base.InsertItem(sortedIndex, item);
        }

        private int Compare(object a, object b)
        {
            // Descending negates the result, so equal keys still compare as zero and keep their
            // added order.
            var result = Comparer<object>.Default.Compare(a, b);
            return _direction == SortDirection.Ascending ? result : -result;
        }
    }
}
