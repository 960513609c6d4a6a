// Stands in for AndroidX.AppCompat.App.ActionBar (Xamarin.AndroidX.AppCompat): its title, custom view and display
// options; the title goes to the toolbar behind it, and the custom view is the toolbar's child while it is shown.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;

namespace AndroidX.AppCompat.App
{
    public class ActionBar : Java.Lang.Object
    {
        readonly Context _context;
        readonly Widget.Toolbar _toolbar;
        string _title;

        internal ActionBar(Context context, Widget.Toolbar toolbar)
        {
            _context = context;
            _toolbar = toolbar;
        }

        public string Title
        {
            get => _toolbar?.Title ?? _title;
            set
            {
                _title = value;
                if (_toolbar != null)
                    _toolbar.Title = value;
            }
        }

        /// <summary>
        /// The subtitle is kept here only and never reaches the toolbar, unlike the real
        /// toolbar-backed bar, which passes it on.
        /// </summary>
        public string Subtitle { get; set; }

        public View CustomView { get; private set; }

        public bool IsShowing { get; private set; } = true;

        public bool DisplayShowTitleEnabled { get; private set; } = true;

        public bool DisplayShowCustomEnabled { get; private set; }

        public bool DisplayShowHomeEnabled { get; private set; }

        public bool DisplayHomeAsUpEnabled { get; private set; }

        public bool HomeButtonEnabled { get; private set; }

        public Drawable HomeAsUpIndicator { get; private set; }

        public void SetTitle(int resId) => Title = _context.GetString(resId);

        public void SetDisplayShowTitleEnabled(bool showTitle) => DisplayShowTitleEnabled = showTitle;

        public void SetDisplayShowCustomEnabled(bool showCustom)
        {
            DisplayShowCustomEnabled = showCustom;
            ShowCustomView();
        }

        public void SetDisplayShowHomeEnabled(bool showHome) => DisplayShowHomeEnabled = showHome;

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUpEnabled = showHomeAsUp;

        public void SetHomeButtonEnabled(bool enabled) => HomeButtonEnabled = enabled;

        public void SetHomeAsUpIndicator(Drawable indicator) => HomeAsUpIndicator = indicator;

        public void SetHomeAsUpIndicator(int resId) => HomeAsUpIndicator = _context.Resources.GetDrawable(resId);

        public void SetCustomView(View view) => SetCustomView(view, new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));

        public void SetCustomView(View view, LayoutParams layoutParams)
        {
            view.LayoutParameters = layoutParams;
            (CustomView?.Parent as ViewGroup)?.RemoveView(CustomView);
            CustomView = view;
            ShowCustomView();
        }

        void ShowCustomView()
        {
            if (_toolbar == null || CustomView == null || DisplayShowCustomEnabled == (CustomView.Parent == _toolbar))
                return;
            if (DisplayShowCustomEnabled)
            {
                (CustomView.Parent as ViewGroup)?.RemoveView(CustomView);
                _toolbar.AddView(CustomView);
            }
            else
                _toolbar.RemoveView(CustomView);
        }

        /// <summary>
        /// Show and Hide only flip IsShowing here, unlike the real bar, which also shows or hides
        /// its view.
        /// </summary>
        public void Show() => IsShowing = true;

        public void Hide() => IsShowing = false;

        public class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int gravity) : this(WrapContent, MatchParent)
            {
                Gravity = (GravityFlags)gravity;
            }

            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }
}
