// Stands in for Android.Graphics.Drawables.GradientDrawable (Mono.Android).
namespace Android.Graphics.Drawables
{
    /// <summary>
    /// Draws nothing, unlike Android.
    /// </summary>
    public class GradientDrawable : Drawable
    {
        public Color Color { get; private set; }

        public void SetColor(int argb) => Color = new Color(argb);
    }
}
