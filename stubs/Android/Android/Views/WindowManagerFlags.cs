// Stands in for Android.Views.WindowManagerFlags (Mono.Android).
using System;

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        None = 0,
        Fullscreen = 1024,
        TranslucentStatus = 67108864,
        DrawsSystemBarBackgrounds = int.MinValue
    }
}
