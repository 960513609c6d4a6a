// Stands in for Android.Graphics.PaintFlags (Mono.Android).
using System;

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        UnderlineText = 8,
        StrikeThruText = 16,
        SubpixelText = 128
    }
}
