// Stands in for Android.Views.ContextThemeWrapper (Mono.Android).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper()
        {
        }

        /// <summary>
        /// Ignores themeResId, which Android applies as theme.
        /// </summary>
        public ContextThemeWrapper(Context context, int themeResId) : base(context)
        {
        }

        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
