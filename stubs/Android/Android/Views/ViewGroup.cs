// Stands in for Android.Views.ViewGroup (Mono.Android): holds its children so lookups walk the tree.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public abstract class ViewGroup : View, IViewParent
    {
        readonly List<View> _children = new List<View>();

        protected ViewGroup(Context context) : base(context)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ChildCount => _children.Count;

        public bool ChildrenDrawingOrderEnabled { get; set; }

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public int IndexOfChild(View child) => _children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());

        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = @params;
            // An index past ChildCount throws ArgumentOutOfRangeException here; Android throws
            // IndexOutOfBoundsException.
            _children.Insert(index < 0 ? _children.Count : index, child);
            child.Attach(this);
        }

        internal override void DispatchAttachedToWindow()
        {
            base.DispatchAttachedToWindow();
            foreach (var child in _children.ToArray())
                child.DispatchAttachedToWindow();
        }

        internal override void DispatchDetachedFromWindow()
        {
            foreach (var child in _children.ToArray())
                child.DispatchDetachedFromWindow();
            base.DispatchDetachedFromWindow();
        }

        public virtual void RemoveView(View view)
        {
            if (_children.Remove(view))
                view.Detach();
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in _children.ToArray())
                RemoveView(child);
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        /// <summary>The layout_width, layout_height and layout_margin* of a child element.</summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            // Unlike Android's base ViewGroup, which reads only layout_width and layout_height
            // into a plain LayoutParams and throws when either is missing, this returns
            // MarginLayoutParams and falls back to wrap_content.
            int Size(string name, int fallback)
            {
                var value = Content.Res.ResourceLoader.Resolve(attrs.GetAttributeValue(null, name));
                return value == null ? fallback : value == "match_parent" || value == "fill_parent" ? LayoutParams.MatchParent
                    : value == "wrap_content" ? LayoutParams.WrapContent : (int)Content.Res.Resources.App.DisplayMetrics.ToPixels(value);
            }

            var margin = Size("layout_margin", 0);
            var result = new MarginLayoutParams(Size("layout_width", LayoutParams.WrapContent), Size("layout_height", LayoutParams.WrapContent));
            result.SetMargins(Size("layout_marginLeft", Size("layout_marginStart", margin)), Size("layout_marginTop", margin),
                Size("layout_marginRight", Size("layout_marginEnd", margin)), Size("layout_marginBottom", margin));
            return result;
        }

        protected internal override View FindViewTraversal(int id) =>
            base.FindViewTraversal(id) ?? _children.Select(c => c.FindViewTraversal(id)).FirstOrDefault(v => v != null);

        protected internal override View FindViewWithTagTraversal(Java.Lang.Object tag) =>
            base.FindViewWithTagTraversal(tag) ?? _children.Select(c => c.FindViewWithTagTraversal(tag)).FirstOrDefault(v => v != null);

        protected virtual int GetChildDrawingOrder(int childCount, int i) => i;

        /// <summary>
        /// Passes the parent's specs unchanged; Android builds the child's specs from them, the
        /// parent's padding and the child's LayoutParams.
        /// </summary>
        protected void MeasureChild(View child, int parentWidthMeasureSpec, int parentHeightMeasureSpec) => child.Measure(parentWidthMeasureSpec, parentHeightMeasureSpec);

        /// <summary>
        /// widthUsed, heightUsed and the child's margins are ignored, unlike Android, which
        /// subtracts them.
        /// </summary>
        protected void MeasureChildWithMargins(View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed) =>
            child.Measure(parentWidthMeasureSpec, parentHeightMeasureSpec);

        /// <summary>
        /// Children are never positioned; in Android this method is abstract and each layout places
        /// its children.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source) : this(source.Width, source.Height)
            {
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams margins)
                    SetMargins(margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin);
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }
}
