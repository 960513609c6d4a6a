// Stands in for Android.Views.ViewTreeObserver (Mono.Android): layout notifications of a view tree.
using System;

namespace Android.Views
{
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        public event EventHandler GlobalLayout;

        public void DispatchOnGlobalLayout() => GlobalLayout?.Invoke(this, EventArgs.Empty);
    }
}
