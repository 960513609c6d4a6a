// Part of the Resources stand-in (no Android counterpart): finds the app's resources at run time. The host sets
// ResourceDirectory (the project's Resources folder) and ResourceType (its Resource class); a resource id is mapped back
// to its name through the nested classes of ResourceType (Layout, Id, String, ...), and the name to a file under
// layout/ or an element of values/*.xml. Without them set, lookups find nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    public static class ResourceLoader
    {
        static readonly Dictionary<string, Dictionary<int, string>> _names = new Dictionary<string, Dictionary<int, string>>();
        static List<XElement> _values;

        public static string ResourceDirectory { get; set; }

        public static Type ResourceType { get; set; }

        public static string PackageName { get; set; } = "app";

        public static XNamespace Android { get; } = "http://schemas.android.com/apk/res/android";

        static IEnumerable<FieldInfo> Fields(string kind) =>
            ResourceType?.GetNestedType(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)) ?? Enumerable.Empty<FieldInfo>();

        public static string NameOf(string kind, int id)
        {
            lock (_names)
            {
                if (!_names.TryGetValue(kind, out var names))
                {
                    _names[kind] = names = new Dictionary<int, string>();
                    foreach (var field in Fields(kind))
                        names[(int)field.GetValue(null)] = field.Name;
                }
                return names.TryGetValue(id, out var name) ? name : null;
            }
        }

        /// <summary>The Resource class nested type for a resource type name ("string" -> String, "dimen" -> Dimension).</summary>
        public static string KindOf(string type)
        {
            switch (type)
            {
                case "attr": return "Attribute";
                case "dimen": return "Dimension";
                case "anim": return "Animation";
                case "bool": return "Boolean";
                default: return type.Length == 0 ? type : char.ToUpperInvariant(type[0]) + type.Substring(1);
            }
        }

        public static int IdOf(string kind, string name) => (int?)Fields(kind).FirstOrDefault(f => f.Name == name)?.GetValue(null) ?? 0;

        /// <summary>
        /// The attribute at <paramref name="index"/> of a Resource.Styleable array, named by the Styleable constant
        /// "&lt;array&gt;_&lt;attr&gt;" of that index ("EnumPicker_android_text" -> "text").
        /// </summary>
        public static string StyleableAttribute(int[] styleable, int index)
        {
            var fields = ResourceType?.GetNestedType("Styleable")?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? new FieldInfo[0];
            var array = fields.FirstOrDefault(f => ReferenceEquals(f.GetValue(null), styleable));
            var constant = array == null ? null : fields.FirstOrDefault(f => f.FieldType == typeof(int) && f.Name.StartsWith(array.Name + "_") && (int)f.GetValue(null) == index);
            var name = constant?.Name.Substring(array.Name.Length + 1);
            return name != null && name.StartsWith("android_") ? name.Substring(8) : name;
        }

        /// <summary>The XML file of a resource kept in its own file: ("Layout", "layout", id) or ("Menu", "menu", id).</summary>
        public static XElement Document(string kind, string folder, int id)
        {
            var name = NameOf(kind, id);
            var path = name == null || ResourceDirectory == null ? null : Path.Combine(ResourceDirectory, folder, name + ".xml");
            return path != null && File.Exists(path) ? XElement.Load(path) : null;
        }

        static List<XElement> Values()
        {
            if (_values == null)
            {
                var directory = ResourceDirectory == null ? null : Path.Combine(ResourceDirectory, "values");
                _values = directory != null && Directory.Exists(directory)
                    ? Directory.GetFiles(directory, "*.xml").SelectMany(f => XElement.Load(f).Elements()).ToList()
                    : new List<XElement>();
            }
            return _values;
        }

        /// <summary>The values/*.xml element of the given tag named after the resource <paramref name="id"/> of <paramref name="kind"/>.</summary>
        public static XElement Value(string kind, int id, params string[] tags)
        {
            var name = NameOf(kind, id);
            return name == null ? null : Value(name, tags);
        }

        public static XElement Value(string name, params string[] tags) =>
            Values().FirstOrDefault(e => tags.Contains(e.Name.LocalName) && (string)e.Attribute("name") == name);

        /// <summary>The first style item that sets the attribute <paramref name="name"/>.</summary>
        public static string StyleItem(string name) =>
            Values().Where(e => e.Name.LocalName == "style").SelectMany(e => e.Elements("item"))
                .FirstOrDefault(e => (string)e.Attribute("name") == name || (string)e.Attribute("name") == "android:" + name)?.Value.Trim();

        /// <summary>Follows an "@kind/name" reference to the text of that value; other text is returned as is.</summary>
        public static string Resolve(string text)
        {
            for (var depth = 0; depth < 8 && text != null && text.StartsWith("@") && text.Contains('/'); depth++)
            {
                var parts = text.Substring(1).Split('/');
                var kind = parts[0].Replace("+", "");
                if (kind == "id" || kind == "layout" || kind == "drawable" || kind == "anim" || kind == "menu")
                    break;
                text = Value(parts[1], kind == "dimen" ? "dimen" : kind, "item")?.Value.Trim();
            }
            return text;
        }
    }
}
