// Stands in for Android.Content.BroadcastReceiverAttribute (Mono.Android): the manifest entry of a receiver.
using System;

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Exported { get; set; }

        public bool Enabled { get; set; } = true;

        public string Permission { get; set; }
    }
}
