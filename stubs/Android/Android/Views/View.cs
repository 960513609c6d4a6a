// Stands in for Android.Views.View (Mono.Android): keeps the state the code sets and reads back; nothing is drawn. A
// view is attached to a window (OnAttachedToWindow) when its tree is put into a window's decor view.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;
using Java.Lang;

namespace Android.Views
{
    public partial class View : Java.Lang.Object
    {
        readonly List<IOnClickListener> _clickListeners = new List<IOnClickListener>();
        float _x, _y;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler Click;

        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public event EventHandler ViewAttachedToWindow;

        public event EventHandler ViewDetachedFromWindow;

        public Context Context { get; }

        public Resources Resources => Context?.Resources;

        public virtual int Id { get; set; } = -1;

        public virtual ViewStates Visibility { get; set; }

        public virtual bool Enabled { get; set; } = true;

        public virtual bool Selected { get; set; }

        public virtual bool Clickable { get; set; }

        public virtual bool LongClickable { get; set; }

        public virtual bool Focusable { get; set; }

        public virtual bool FocusableInTouchMode { get; set; }

        public virtual bool IsFocused { get; private set; }

        public virtual float Alpha { get; set; } = 1f;

        public virtual float TranslationX { get; set; }

        public virtual float TranslationY { get; set; }

        public virtual float Elevation { get; set; }

        public virtual Java.Lang.Object Tag { get; set; }

        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }

        public IViewParent Parent { get; internal set; }

        public View RootView => Parent is View parent ? parent.RootView : this;

        /// <summary>
        /// Here any view with a parent gets the root's token even when its tree is in no window;
        /// Android gives null until the view is attached.
        /// </summary>
        public IBinder WindowToken => Parent == null ? null : RootView.Token;

        IBinder Token { get; } = new Binder();

        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();

        public virtual Drawable Background { get; set; }

        public int ScrollX { get; private set; }

        public int ScrollY { get; private set; }

        public virtual int Width => Right - Left;

        public virtual int Height => Bottom - Top;

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        protected virtual int SuggestedMinimumWidth => 0;

        protected virtual int SuggestedMinimumHeight => 0;

        public Animations.Animation Animation { get; private set; }

        /// <summary>
        /// Clickable is left unchanged here, while Android sets it to true when a listener is
        /// given.
        /// </summary>
        public virtual void SetOnClickListener(IOnClickListener listener)
        {
            _clickListeners.Clear();
            if (listener != null)
                _clickListeners.Add(listener);
        }

        public bool HasOnClickListeners => Click != null || _clickListeners.Count > 0;

        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            foreach (var listener in _clickListeners.ToArray())
                listener.OnClick(this);
            return Click != null || _clickListeners.Count > 0;
        }

        public View FindViewById(int id) => FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View => FindViewTraversal(id) as T;

        protected internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        public View FindViewWithTag(Java.Lang.Object tag) => FindViewWithTagTraversal(tag);

        /// <summary>
        /// A view also matches when the two tags give the same ToString text, which Android's
        /// equals-only comparison does not do.
        /// </summary>
        protected internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag) => Tag != null && (Equals(Tag, tag) || Tag.ToString() == tag?.ToString()) ? this : null;

        public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public virtual void SetBackgroundDrawable(Drawable drawable) => Background = drawable;

        public virtual void SetBackgroundResource(int resid) => Background = Resources?.GetDrawable(resid);

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public float GetX() => Left + TranslationX + _x;

        public float GetY() => Top + TranslationY + _y;

        /// <summary>
        /// SetX keeps a separate offset and leaves TranslationX unchanged, where Android's setX
        /// sets TranslationX to x minus Left.
        /// </summary>
        public void SetX(float x) => _x = x - Left - TranslationX;

        public void SetY(float y) => _y = y - Top - TranslationY;

        /// <summary>
        /// The rectangle is the view's own bounds in its parent, neither moved into root
        /// coordinates nor clipped as in Android, and the result depends only on Visibility.
        /// </summary>
        public bool GetGlobalVisibleRect(Rect r)
        {
            r.Set(Left, Top, Right, Bottom);
            return Visibility == ViewStates.Visible;
        }

        public void GetWindowVisibleDisplayFrame(Rect outRect) => RootView.GetGlobalVisibleRect(outRect);

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(SuggestedMinimumWidth, widthMeasureSpec), GetDefaultSize(SuggestedMinimumHeight, heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        public static int GetDefaultSize(int size, int measureSpec) => MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);

        public static int ResolveSize(int size, int measureSpec)
        {
            var specSize = MeasureSpec.GetSize(measureSpec);
            switch (MeasureSpec.GetMode(measureSpec))
            {
                case MeasureSpecMode.AtMost: return System.Math.Min(size, specSize);
                case MeasureSpecMode.Exactly: return specSize;
                default: return size;
            }
        }

        public void Layout(int l, int t, int r, int b)
        {
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            int oldL = Left, oldT = Top, oldR = Right, oldB = Bottom;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            OnLayout(changed, l, t, r, b);
            if (changed)
                LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, oldL, oldT, oldR, oldB));
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        /// <summary>
        /// Empty: unlike Android, no new measure and layout pass follows, so Measure and Layout
        /// must be called directly.
        /// </summary>
        public virtual void RequestLayout()
        {
        }

        public void Invalidate()
        {
        }

        public void RefreshDrawableState()
        {
        }

        public virtual void Draw(Canvas canvas)
        {
            OnDraw(canvas);
            DispatchDraw(canvas);
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        protected virtual void DispatchDraw(Canvas canvas)
        {
        }

        protected virtual void OnAttachedToWindow() => ViewAttachedToWindow?.Invoke(this, EventArgs.Empty);

        protected virtual void OnDetachedFromWindow() => ViewDetachedFromWindow?.Invoke(this, EventArgs.Empty);

        /// <summary>True while the view is in a window's view tree.</summary>
        public bool IsAttachedToWindow { get; private set; }

        internal void Attach(IViewParent parent)
        {
            Parent = parent;
            if ((parent as View)?.IsAttachedToWindow == true)
                DispatchAttachedToWindow();
        }

        internal void Detach()
        {
            Parent = null;
            DispatchDetachedFromWindow();
        }

        internal virtual void DispatchAttachedToWindow()
        {
            if (IsAttachedToWindow)
                return;
            IsAttachedToWindow = true;
            OnAttachedToWindow();
        }

        internal virtual void DispatchDetachedFromWindow()
        {
            if (!IsAttachedToWindow)
                return;
            IsAttachedToWindow = false;
            OnDetachedFromWindow();
        }

        public virtual void ScrollTo(int x, int y)
        {
            int oldX = ScrollX, oldY = ScrollY;
            ScrollX = x;
            ScrollY = y;
            if (x != oldX || y != oldY)
                OnScrollChanged(x, y, oldX, oldY);
        }

        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
        }

        /// <summary>
        /// Android returns the view's current states plus extraSpace free slots; here every slot is
        /// zero.
        /// </summary>
        protected virtual int[] OnCreateDrawableState(int extraSpace) => new int[extraSpace];

        /// <summary>
        /// Returns a copy filled in from the first zero slot; Android writes into baseState after
        /// its last nonzero entry and returns baseState itself.
        /// </summary>
        protected static int[] MergeDrawableStates(int[] baseState, int[] additionalState)
        {
            var result = (int[])baseState.Clone();
            var i = Array.IndexOf(result, 0);
            Array.Copy(additionalState, 0, result, i < 0 ? 0 : i, System.Math.Min(additionalState.Length, result.Length));
            return result;
        }

        public virtual bool DispatchPopulateAccessibilityEvent(Accessibility.AccessibilityEvent e) => false;

        public virtual bool DispatchHoverEvent(MotionEvent e) => false;

        /// <summary>
        /// Focus is taken even when Focusable is false, where Android would return false.
        /// </summary>
        public bool RequestFocus()
        {
            IsFocused = true;
            return true;
        }

        public virtual void ClearFocus()
        {
            IsFocused = false;
        }

        public bool Post(Action action) => PostDelayed(action, 0);

        public bool Post(IRunnable action) => PostDelayed(action.Run, 0);

        public bool PostDelayed(Action action, long delayMillis) => new Handler(Looper.MainLooper).PostDelayed(action, delayMillis);

        public bool PostDelayed(IRunnable action, long delayMillis) => PostDelayed(action.Run, delayMillis);

        public void StartAnimation(Animations.Animation animation)
        {
            Animation = animation;
            animation.Run();
        }

        public void ClearAnimation() => Animation = null;

        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        public void AddOnAttachStateChangeListener(IOnAttachStateChangeListener listener)
        {
            ViewAttachedToWindow += (s, e) => listener.OnViewAttachedToWindow(this);
            ViewDetachedFromWindow += (s, e) => listener.OnViewDetachedFromWindow(this);
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnKeyListener : IJavaObject
        {
            bool OnKey(View v, [GeneratedEnum] Keycode keyCode, KeyEvent e);
        }

        public interface IOnAttachStateChangeListener : IJavaObject
        {
            void OnViewAttachedToWindow(View attachedView);

            void OnViewDetachedFromWindow(View detachedView);
        }
    }
}
