// Stands in for Android.Graphics.Rect (Mono.Android).
namespace Android.Graphics
{
    public sealed class Rect : Java.Lang.Object
    {
        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Set(left, top, right, bottom);
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public int Width() => Right - Left;

        public int Height() => Bottom - Top;

        public float ExactCenterX() => (Left + Right) * 0.5f;

        public float ExactCenterY() => (Top + Bottom) * 0.5f;

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }
}
