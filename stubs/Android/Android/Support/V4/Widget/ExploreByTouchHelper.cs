// Stands in for Android.Support.V4.Widget.ExploreByTouchHelper (Xamarin.Android.Support.Core.UI): accessibility for
// virtual views; with no accessibility service here nothing calls it.
using System;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View.Accessibility;
using Android.Views.Accessibility;

namespace Android.Support.V4.Widget
{
    public abstract class ExploreByTouchHelper : Java.Lang.Object
    {
        /// <summary>
        /// The host view is ignored here; Android's helper keeps it to report virtual views for it.
        /// </summary>
        protected ExploreByTouchHelper(Android.Views.View host)
        {
        }

        protected ExploreByTouchHelper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected abstract int GetVirtualViewAt(float x, float y);

        protected abstract bool OnPerformActionForVirtualView(int virtualViewId, int action, Bundle arguments);

        protected abstract void OnPopulateEventForVirtualView(int virtualViewId, AccessibilityEvent e);

        protected abstract void OnPopulateNodeForVirtualView(int virtualViewId, AccessibilityNodeInfoCompat node);
    }
}
