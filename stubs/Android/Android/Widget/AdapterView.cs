// Stands in for Android.Widget.AdapterView (Mono.Android): a view showing an adapter's items; clicks are raised by PerformItemClick.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        protected abstract Java.Lang.Object RawAdapter { get; set; }

        public int Count => (RawAdapter as IAdapter)?.Count ?? 0;

        /// <summary>
        /// A negative position goes to the adapter here; Android returns long.MinValue for it
        /// without asking the adapter.
        /// </summary>
        public long GetItemIdAtPosition(int position) => (RawAdapter as IAdapter)?.GetItemId(position) ?? long.MinValue;

        IOnItemClickListener _onItemClickListener;

        public IOnItemClickListener OnItemClickListener
        {
            get => _onItemClickListener;
            set => _onItemClickListener = value;
        }

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            _onItemClickListener?.OnItemClick(this, view, position, id);
            return ItemClick != null || _onItemClickListener != null;
        }

        public interface IOnItemClickListener : IJavaObject
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }
}
