// Stands in for Java.Interop.TypeManager (Mono.Android): the Java package -> managed type lookups of each binding assembly.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Java.Interop
{
    public static class TypeManager
    {
        static readonly Dictionary<string, Converter<string, Type>> _packages = new Dictionary<string, Converter<string, Type>>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (_packages)
                for (var i = 0; i < packages.Length; i++)
                    _packages[packages[i]] = lookups[i];
        }

        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            var prefix = javaType + ":";
            return mappings.FirstOrDefault(m => m.StartsWith(prefix, StringComparison.Ordinal))?.Substring(prefix.Length);
        }
    }
}
