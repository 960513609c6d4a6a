// Stands in for Android.Views.Window (Mono.Android): the decor view holding an activity's or dialog's content.
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        public Window(Context context)
        {
            DecorView = new FrameLayout(context);
            // Attached from construction; Android attaches the decor view only once the window is
            // shown.
            DecorView.DispatchAttachedToWindow();
        }

        public View DecorView { get; }

        public Color StatusBarColor { get; private set; }

        public WindowManagerFlags Flags { get; private set; }

        public void SetContentView(View view)
        {
            var decor = (FrameLayout)DecorView;
            decor.RemoveAllViews();
            decor.AddView(view);
        }

        public void SetStatusBarColor(Color color) => StatusBarColor = color;

        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
    }
}
