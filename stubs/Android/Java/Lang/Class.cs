// Stands in for Java.Lang.Class (Mono.Android): the Java class of a managed type.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public sealed class Class : Object
    {
        Class(Type type)
        {
            Type = type;
        }

        public Type Type { get; }

        public string Name => JNIEnv.GetJniName(Type).Replace('/', '.');

        public static Class FromType(Type type) => new Class(type);

        public Reflect.Field GetDeclaredField(string name)
        {
            // Searches the .NET type's fields, unlike Android, which searches the Java class's
            // fields.
            var field = Type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            return field == null ? throw new NoSuchFieldException(name) : new Reflect.Field(field);
        }
    }
}
