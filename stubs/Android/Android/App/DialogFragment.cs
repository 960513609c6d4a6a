// Stands in for Android.App.DialogFragment (Mono.Android), the framework dialog fragment the 007 binding builds on.
using System;
using Android.Runtime;

namespace Android.App
{
    public class DialogFragment : Fragment
    {
        public DialogFragment()
        {
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
