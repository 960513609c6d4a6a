// Part of the Android.Views stand-in: an activity's window manager, with the one display.
namespace Android.Views
{
    internal sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }
}
