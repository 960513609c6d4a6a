// Stands in for Android.Util.SparseBooleanArray (Mono.Android): int keys to bools, in key order.
using System.Collections.Generic;
using System.Linq;

namespace Android.Util
{
    public class SparseBooleanArray : Java.Lang.Object
    {
        readonly SortedDictionary<int, bool> _values = new SortedDictionary<int, bool>();

        public int Size() => _values.Count;

        /// <summary>
        /// Walks the sorted keys each call; Android indexes an array.
        /// </summary>
        public int KeyAt(int index) => _values.Keys.ElementAt(index);

        public bool ValueAt(int index) => _values.Values.ElementAt(index);

        public bool Get(int key) => _values.TryGetValue(key, out var value) && value;

        public void Put(int key, bool value) => _values[key] = value;

        public void Clear() => _values.Clear();
    }
}
