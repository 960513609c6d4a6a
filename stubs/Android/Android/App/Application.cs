// Stands in for Android.App.Application (Mono.Android): the app object; Application.Context is the one created last
// (a plain one when the host has made none).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static Application _current;

        public Application()
        {
            _current = this;
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _current = this;
        }

        public static Context Context => _current ?? new Application();

        public virtual void OnCreate()
        {
        }
    }
}
