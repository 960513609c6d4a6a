// Part of the JNIEnv stand-in: what the missing JVM would hold for one handle (its class, its fields, its managed peer).
using System.Collections.Generic;

namespace Android.Runtime
{
    internal sealed class JavaInstance
    {
        public JavaInstance(string className, object peer)
        {
            ClassName = className;
            Peer = peer;
        }

        public string ClassName { get; }

        public object Peer { get; set; }

        public Dictionary<string, object> Fields { get; } = new Dictionary<string, object>();
    }
}
