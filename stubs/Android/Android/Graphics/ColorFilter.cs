// Stands in for Android.Graphics.ColorFilter (Mono.Android): a colour blended in by a Porter-Duff mode.
namespace Android.Graphics
{
    public class ColorFilter : Java.Lang.Object
    {
        public ColorFilter(Color color, PorterDuff.Mode mode)
        {
            Color = color;
            Mode = mode;
        }

        public Color Color { get; }

        public PorterDuff.Mode Mode { get; }
    }
}
