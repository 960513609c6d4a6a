// Stands in for Android.Graphics.Bitmap (Mono.Android): a size and no pixels.
namespace Android.Graphics
{
    /// <summary>
    /// Keeps no pixels and ignores Config, unlike Android.
    /// </summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        public enum Config
        {
            Alpha8,
            Rgb565,
            Argb8888
        }
    }
}
