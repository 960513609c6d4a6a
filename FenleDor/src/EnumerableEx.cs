/*
 * Extension helpers for building observable collections and for adding, removing, sorting and
 * searching items. RemoveAll builds on RemoveRange. The range methods take a snapshot of their
 * input first, so the input may be a query over the collection being changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FenleDor.ObjectModel;

namespace FenleDor
{
    public static class EnumerableEx
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }

        public static SortedObservableCollection<T> ToSortedObservableCollection<T>(this IEnumerable<T> source, Func<T, object> sortKey)
        {
            return new SortedObservableCollection<T>(sortKey, source);
        }

        public static void Apply<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            // ToList takes the snapshot before any Add, so items may enumerate the collection
            // itself without it changing underneath.
            foreach (var item in items.ToList())
            {
                collection.Add(item);
            }
        }

        public static void RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                collection.Remove(item);
            }
        }

        /// <summary>
        /// Removes every item that matches and returns how many were removed.
        /// </summary>
        public static int RemoveAll<T>(this ICollection<T> collection, Func<T, bool> match)
        {
            // The matches are listed before any removal, and each is removed once, so equal
            // duplicates all go and each one counts.
            var matches = collection.Where(match).ToList();
            collection.RemoveRange(matches);
            return matches.Count;
        }

        /// <summary>
        /// Sorts the collection in place by moving items, so observers see moves, not a reset.
        /// </summary>
        public static void Sort<T>(this ObservableCollection<T> collection) where T : IComparable<T>
        {
            var sorted = collection.OrderBy(x => x).ToList();

            for (var i = 0; i < sorted.Count; i++)
            {
                var oldIndex = i;
                while (!ReferenceEquals(collection[oldIndex], sorted[i])) oldIndex++;
                if (oldIndex != i) collection.Move(oldIndex, i);
            }
        }

        public static IEnumerable<TResult> SelectNonNull<T, TResult>(this IEnumerable<T> source, Func<T, TResult?> selector) where TResult : struct
        {
            // Null results are dropped and the rest unwrapped.
            return source.Select(selector).Where(x => x.HasValue).Select(x => x.Value);
        }

        /// <summary>
        /// The index of the first item that matches, or -1.
        /// </summary>
        public static int FirstIndexOf<T>(this IEnumerable<T> source, Func<T, bool> match)
        {
            var index = 0;
            foreach (var item in source)
            {
                // Enumeration stops at the first match; an empty source gives -1.
                if (match(item)) return index;
                index++;
            }
            return -1;
        }
    }
}
