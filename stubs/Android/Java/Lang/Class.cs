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

        public string SimpleName => Type.Name;

        public static Class FromType(Type type) => new Class(type);
    }
}
