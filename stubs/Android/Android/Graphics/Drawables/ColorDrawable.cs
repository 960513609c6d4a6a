// Stands in for Android.Graphics.Drawables.ColorDrawable (Mono.Android).
namespace Android.Graphics.Drawables
{
    /// <summary>
    /// Draw paints nothing here, unlike Android.
    /// </summary>
    public class ColorDrawable : Drawable
    {
        public ColorDrawable()
        {
        }

        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }
}
