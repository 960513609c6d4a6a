// Stands in for Android.App.ApplicationAttribute (Mono.Android): marks the app's Application class.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }
    }
}
