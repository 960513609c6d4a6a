// Stands in for AndroidX.RecyclerView.Widget.RecyclerView (Xamarin.AndroidX.RecyclerView): holds its adapter, layout
// manager and item decorations; while it is attached to a window (as a device lays it out), whenever the adapter's
// data changes, it creates and binds a holder for every item and keeps their item views as its children. Nothing is
// drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView : ViewGroup
    {
        readonly List<ItemDecoration> _decorations = new List<ItemDecoration>();
        readonly List<ViewHolder> _holders = new List<ViewHolder>();
        Adapter _adapter;

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual Adapter GetAdapter() => _adapter;

        public virtual void SetAdapter(Adapter adapter)
        {
            if (_adapter != null)
                _adapter.Changed -= OnAdapterChanged;
            _adapter = adapter;
            if (adapter != null)
                adapter.Changed += OnAdapterChanged;
            OnAdapterChanged(this, EventArgs.Empty);
        }

        public LayoutManager GetLayoutManager() => _layoutManager;

        LayoutManager _layoutManager;

        public virtual void SetLayoutManager(LayoutManager layout) => _layoutManager = layout;

        /// <summary>
        /// Decorations are only stored here; GetItemOffsets, OnDraw and OnDrawOver are never
        /// called, unlike the real RecyclerView.
        /// </summary>
        public virtual void AddItemDecoration(ItemDecoration decor) => _decorations.Add(decor);

        public void InvalidateItemDecorations() => RequestLayout();

        public int GetChildAdapterPosition(View child) => _holders.FindIndex(h => h.ItemView == child);

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            OnAdapterChanged(this, EventArgs.Empty);
        }

        void OnAdapterChanged(object sender, EventArgs e)
        {
            RemoveAllViews();
            _holders.Clear();
            // Holders are built here even with no layout manager set, while the real view skips
            // layout and shows no items.
            for (var position = 0; IsAttachedToWindow && _adapter != null && position < _adapter.ItemCount; position++)
            {
                // ItemViewType is never set on the holder and stays 0 here, unlike the real
                // RecyclerView, which records the view type it created the holder for.
                var holder = _adapter.OnCreateViewHolder(this, _adapter.GetItemViewType(position));
                holder.Position = position;
                _adapter.OnBindViewHolder(holder, position);
                _holders.Add(holder);
                AddView(holder.ItemView);
            }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public View ItemView { get; }

            internal int Position { get; set; } = -1;

            public int ItemViewType { get; internal set; }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            protected Adapter()
            {
            }

            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            internal event EventHandler Changed;

            public abstract int ItemCount { get; }

            public bool HasStableIds { get; set; }

            public virtual int GetItemViewType(int position) => 0;

            public virtual long GetItemId(int position) => -1;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged() => Changed?.Invoke(this, EventArgs.Empty);

            /// <summary>
            /// This rebuilds and rebinds every item, while the real adapter rebinds only the item
            /// at that position.
            /// </summary>
            public void NotifyItemChanged(int position) => NotifyDataSetChanged();
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager()
            {
            }

            protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            protected ItemDecoration()
            {
            }

            protected ItemDecoration(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual void OnDraw(Canvas c, RecyclerView parent, State state)
            {
            }

            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state)
            {
            }

            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
            {
            }
        }

        public class State : Java.Lang.Object
        {
        }

        public sealed class Recycler : Java.Lang.Object
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(base.GenerateLayoutParams(attrs));
    }
}
