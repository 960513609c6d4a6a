// Stands in for Android.Graphics.Paint (Mono.Android): keeps its settings; text is measured as a fixed-width face.
using System;

namespace Android.Graphics
{
    /// <summary>
    /// Text is measured as if each character were half the text size wide, so at size 12 five
    /// characters give bounds (0, -9, 30, 2). SubpixelText and UnderlineText don't change Flags,
    /// unlike Android.
    /// </summary>
    public class Paint : Java.Lang.Object
    {
        public Paint()
        {
        }

        public Paint(PaintFlags flags)
        {
            Flags = flags;
        }

        public PaintFlags Flags { get; set; }

        public Color Color { get; set; }

        public float StrokeWidth { get; set; }

        public int Alpha { get => Color.A; set => Color = new Color(value, Color.R, Color.G, Color.B); }

        public float TextSize { get; set; } = 12f;

        public Align TextAlign { get; set; }

        public bool AntiAlias { get => Flags.HasFlag(PaintFlags.AntiAlias); set => Flags = value ? Flags | PaintFlags.AntiAlias : Flags & ~PaintFlags.AntiAlias; }

        public bool SubpixelText { get; set; }

        public bool UnderlineText { get; set; }

        public Typeface Typeface { get; private set; }

        public Style PaintStyle { get; private set; }

        public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;

        public void SetStyle(Style style) => PaintStyle = style;

        public float Ascent() => -TextSize * 0.8f;

        public float Descent() => TextSize * 0.2f;

        public void GetTextBounds(string text, int start, int end, Rect bounds) => bounds.Set(0, (int)Ascent(), (int)Math.Ceiling((end - start) * TextSize * 0.5f), (int)Descent());

        public enum Align
        {
            Left,
            Center,
            Right
        }

        public enum Style
        {
            Fill,
            Stroke,
            FillAndStroke
        }
    }
}
