// Stands in for Android.Graphics.PaintFlags (Mono.Android).
using System;

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        UnderlineText = 8,
        SubpixelText = 128
    }
}
