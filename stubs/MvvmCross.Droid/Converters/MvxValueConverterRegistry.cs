// Stand-in for MvvmCross's value converter registry, written for this project.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Converters
{
    public class MvxValueConverterRegistry : IMvxValueConverterRegistry
    {
        private readonly ConcurrentDictionary<string, IMvxValueConverter> _converters = new ConcurrentDictionary<string, IMvxValueConverter>();

        public void AddOrOverwrite(string name, IMvxValueConverter converter)
        {
            _converters[name] = converter;
        }

        public void AddOrOverwriteFrom(Assembly assembly)
        {
            var converterTypes = assembly.GetExportedTypes()
                .Where(t => typeof(IMvxValueConverter).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null);

            foreach (var type in converterTypes)
            {
                AddOrOverwrite(NameOf(type), (IMvxValueConverter)Activator.CreateInstance(type));
            }
        }

        public IMvxValueConverter Find(string name)
        {
            return name != null && _converters.TryGetValue(name, out var converter) ? converter : null;
        }

        private static string NameOf(Type type)
        {
            var name = type.Name.StartsWith("Mvx", StringComparison.Ordinal) ? type.Name.Substring(3) : type.Name;

            foreach (var suffix in new[] { "ValueConverter", "Converter" })
            {
                if (name.EndsWith(suffix, StringComparison.Ordinal) && name.Length > suffix.Length)
                {
                    return name.Substring(0, name.Length - suffix.Length);
                }
            }

            return name;
        }
    }
}
