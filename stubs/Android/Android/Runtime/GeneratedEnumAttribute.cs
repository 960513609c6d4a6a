// Stands in for Android.Runtime.GeneratedEnumAttribute (Mono.Android): marks an enum bound from Java int constants.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}
