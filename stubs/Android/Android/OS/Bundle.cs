// Stands in for Android.OS.Bundle (Mono.Android): a key/value store whose values are read back as written.
using System.Collections.Generic;

namespace Android.OS
{
    /// <summary>
    /// Get returns Java objects unchanged and converts ints to Java objects, but it turns any other
    /// value, such as a long, a bool or a string array, into its ToString text, where Android
    /// returns the boxed value or the array itself.
    /// </summary>
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public Bundle(Bundle bundle)
        {
            PutAll(bundle);
        }

        public int Size() => _values.Count;

        public bool IsEmpty => _values.Count == 0;

        public ICollection<string> KeySet() => _values.Keys;

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public void Remove(string key) => _values.Remove(key);

        public void Clear() => _values.Clear();

        public void PutAll(Bundle bundle)
        {
            foreach (var pair in bundle._values)
                _values[pair.Key] = pair.Value;
        }

        internal void Put(string key, object value) => _values[key] = value;

        public Java.Lang.Object Get(string key) => JavaObject(GetValue<object>(key, null));

        internal static Java.Lang.Object JavaObject(object value)
        {
            switch (value)
            {
                case null: return null;
                case Java.Lang.Object javaObject: return javaObject;
                case int number: return number;
                default: return value.ToString();
            }
        }

        internal T GetValue<T>(string key, T defaultValue) => _values.TryGetValue(key, out var value) && value is T t ? t : defaultValue;

        public void PutString(string key, string value) => Put(key, value);

        public void PutInt(string key, int value) => Put(key, value);

        public void PutLong(string key, long value) => Put(key, value);

        public void PutBoolean(string key, bool value) => Put(key, value);

        public void PutStringArray(string key, string[] value) => Put(key, value);

        public string GetString(string key) => GetValue<string>(key, null);

        public string GetString(string key, string defaultValue) => GetValue(key, defaultValue);

        public int GetInt(string key) => GetValue(key, 0);

        public int GetInt(string key, int defaultValue) => GetValue(key, defaultValue);

        public long GetLong(string key) => GetValue(key, 0L);

        public long GetLong(string key, long defaultValue) => GetValue(key, defaultValue);

        public bool GetBoolean(string key) => GetValue(key, false);

        public bool GetBoolean(string key, bool defaultValue) => GetValue(key, defaultValue);

        public string[] GetStringArray(string key) => GetValue<string[]>(key, null);
    }
}
