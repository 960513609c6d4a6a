// Stands in for Android.Content.ContextWrapper (Mono.Android).
using System;
using Android.Runtime;

namespace Android.Content
{
    public class ContextWrapper : Context
    {
        public ContextWrapper(Context context)
        {
            // Unlike Android, nothing here delegates to this base context.
            BaseContext = context;
        }

        protected ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context BaseContext { get; }
    }
}
