// Stands in for Android.Graphics.Canvas (Mono.Android): has a size; drawing calls draw nothing.
namespace Android.Graphics
{
    /// <summary>
    /// Drawing calls do nothing, and Save returns 1 at every depth, where Android's count grows
    /// with each save.
    /// </summary>
    public class Canvas : Java.Lang.Object
    {
        public Canvas()
        {
        }

        public Canvas(Bitmap bitmap)
        {
            Width = bitmap.Width;
            Height = bitmap.Height;
        }

        public int Width { get; }

        public int Height { get; }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
        }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
        }

        public void DrawRect(Rect r, Paint paint)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint)
        {
        }

        public void DrawColor(Color color)
        {
        }

        public void DrawColor(Color color, PorterDuff.Mode mode)
        {
        }

        public int Save() => 1;

        public void Translate(float dx, float dy)
        {
        }
    }
}
