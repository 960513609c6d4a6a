// Stands in for Android.Annotation.TargetApiAttribute (Mono.Android): the bindings import its namespace only.
using System;

namespace Android.Annotation
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TargetApiAttribute : Attribute
    {
        public int Value { get; set; }
    }
}
