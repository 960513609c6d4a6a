// Stands in for Android.Widget.BaseAdapter (Mono.Android): tells its observers when its data changed.
using System;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// NotifyDataSetInvalidated below raises this same event, unlike Android, which sends observers
    /// an invalidation apart from a change.
    /// </summary>
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        protected BaseAdapter()
        {
        }

        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler DataSetChanged;

        public abstract int Count { get; }

        public virtual int ViewTypeCount => 1;

        public virtual bool HasStableIds => false;

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public virtual int GetItemViewType(int position) => 0;

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);

        public virtual void NotifyDataSetInvalidated() => DataSetChanged?.Invoke(this, EventArgs.Empty);
    }
}
