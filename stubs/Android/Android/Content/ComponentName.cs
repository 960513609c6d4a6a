// Stands in for Android.Content.ComponentName (Mono.Android): the class an intent targets.
using System;

namespace Android.Content
{
    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context context, Type type)
        {
            PackageName = context?.PackageName;
            Type = type;
            ClassName = type.FullName;
        }

        public string PackageName { get; }

        public string ClassName { get; }

        public Type Type { get; }
    }
}
