// Stands in for Android.Widget.BaseAdapter<T> (Mono.Android): an adapter with typed items.
using System;
using Android.Runtime;

namespace Android.Widget
{
    public abstract class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter()
        {
        }

        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract T this[int position] { get; }
    }
}
