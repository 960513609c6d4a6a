// Stands in for Android.App.IntentFilterAttribute (Mono.Android): the intents a component is started for.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }

        public string[] Categories { get; set; }

        public string[] DataSchemes { get; set; }

        public string DataPath { get; set; }
    }
}
