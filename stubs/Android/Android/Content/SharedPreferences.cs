// Part of the Context stand-in: one shared-preferences file, kept as Android keeps it (an XML map in the app's data
// folder, read when first asked for and written on each Commit/Apply), so a later start of the app finds it again.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
    /// <summary>
    /// Keeps the preferences in memory behind one lock and writes the whole map as XML on each
    /// commit. Unlike Android, Apply writes the file at once through Commit, Commit returns true or
    /// throws instead of returning false, and an editor's queued changes run in the order they were
    /// called, so a Clear made after a Put wipes that Put, where Android always clears first.
    /// </summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        readonly string _path;

        public SharedPreferences(string path)
        {
            _path = path;
            if (!File.Exists(path))
                return;
            foreach (var element in XElement.Load(path).Elements())
            {
                string Value() => (string)element.Attribute("value");
                _values[(string)element.Attribute("name")] = element.Name.LocalName switch
                {
                    "boolean" => bool.Parse(Value()),
                    "int" => int.Parse(Value(), CultureInfo.InvariantCulture),
                    "long" => long.Parse(Value(), CultureInfo.InvariantCulture),
                    "float" => float.Parse(Value(), CultureInfo.InvariantCulture),
                    "set" => element.Elements().Select(e => e.Value).ToList(),
                    _ => (object)element.Value,
                };
            }
        }

        void Save()
        {
            XElement Element(KeyValuePair<string, object> entry) => entry.Value switch
            {
                string text => new XElement("string", new XAttribute("name", entry.Key), text),
                ICollection<string> set => new XElement("set", new XAttribute("name", entry.Key), set.Select(s => new XElement("string", s))),
                _ => new XElement(entry.Value is bool ? "boolean" : entry.Value is int ? "int" : entry.Value is long ? "long" : "float",
                    new XAttribute("name", entry.Key), new XAttribute("value", Convert.ToString(entry.Value, CultureInfo.InvariantCulture).ToLowerInvariant())),
            };
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            new XElement("map", _values.Select(Element)).Save(_path);
        }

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
                {
                    foreach (var change in _changes)
                        change(_preferences._values);
                    _preferences.Save();
                }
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
