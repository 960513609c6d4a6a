/*
 * Stacks one row per adapter item in a vertical linear layout and raises OnItemClick with the
 * row's item when a row is tapped. Adapter and ItemsSource pass straight through to an
 * AdapterChildren helper, which is given ChildAdded as its callback for added rows.
 */
using System;
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Views;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A list that does not scroll: every item of its adapter is a child, stacked vertically, so
    /// it can sit inside a scroll view with other content.
    /// </summary>
    [Register("fenledor.droid.widgets.StaticListView")]
    public class StaticListView : LinearLayout
    {
        private readonly AdapterChildren _children;

        protected StaticListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Without a given adapter, a new MvxAdapterWithChangedEvent on the same context is used.
        /// </summary>
        public StaticListView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapterWithChangedEvent(context))
        {
        }

        public StaticListView(Context context, IAttributeSet attrs, IMvxAdapterWithChangedEvent adapter) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
            _children = new AdapterChildren(this, context, attrs, adapter, ChildAdded);
        }

        public event EventHandler<ItemClickEventArgs> OnItemClick;

        public IMvxAdapterWithChangedEvent Adapter
        {
            get => _children.Adapter;
            set => _children.Adapter = value;
        }

        public IEnumerable ItemsSource
        {
            get => _children.ItemsSource;
            set => _children.ItemsSource = value;
        }

        private void ChildAdded(View child, int position)
        {
            // The position is captured when the row is added, but the item is read from the
            // adapter only at tap time, so the event carries whatever item the adapter then holds
            // at that position.
            child.Click += (s, e) => OnItemClick?.Invoke(this, new ItemClickEventArgs(Adapter.GetRawItem(position), child));
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(object dataContext, View view)
            {
                DataContext = dataContext;
                View = view;
            }

            /// <summary>
            /// The item shown by the clicked row.
            /// </summary>
            public object DataContext { get; }

            public View View { get; }
        }
    }
}
