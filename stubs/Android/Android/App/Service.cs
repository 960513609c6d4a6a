// Stands in for Android.App.Service (Mono.Android): a component the host creates for a started intent.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public abstract class Service : ContextWrapper
    {
        protected Service()
        {
        }

        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual void OnCreate()
        {
        }

        public virtual void OnDestroy()
        {
        }
    }
}
