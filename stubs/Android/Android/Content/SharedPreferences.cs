// Part of the Context stand-in: one shared-preferences file kept in memory; an editor's changes land on Commit/Apply.
using System;
using System.Collections.Generic;

namespace Android.Content
{
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public IDictionary<string, object> All
        {
            get
            {
                lock (_values)
                    return new Dictionary<string, object>(_values);
            }
        }

        public bool Contains(string key)
        {
            lock (_values)
                return _values.ContainsKey(key);
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        T Get<T>(string key, T defValue)
        {
            lock (_values)
                return _values.TryGetValue(key, out var value) ? (T)value : defValue;
        }

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

        public float GetFloat(string key, float defValue) => Get(key, defValue);

        public int GetInt(string key, int defValue) => Get(key, defValue);

        public long GetLong(string key, long defValue) => Get(key, defValue);

        public string GetString(string key, string defValue) => Get(key, defValue);

        public ICollection<string> GetStringSet(string key, ICollection<string> defValues) => Get(key, defValues);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences _preferences;
            readonly List<Action<Dictionary<string, object>>> _changes = new List<Action<Dictionary<string, object>>>();

            public Editor(SharedPreferences preferences)
            {
                _preferences = preferences;
            }

            ISharedPreferencesEditor Put(string key, object value)
            {
                _changes.Add(values => values[key] = value);
                return this;
            }

            public void Apply() => Commit();

            public ISharedPreferencesEditor Clear()
            {
                _changes.Add(values => values.Clear());
                return this;
            }

            public bool Commit()
            {
                lock (_preferences._values)
                    foreach (var change in _changes)
                        change(_preferences._values);
                _changes.Clear();
                return true;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, new List<string>(values));

            public ISharedPreferencesEditor Remove(string key)
            {
                _changes.Add(values => values.Remove(key));
                return this;
            }
        }
    }
}
