// Stands in for Android.Graphics.Color (Mono.Android): an ARGB colour.
namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb)
        {
            ToArgb = argb;
        }

        public Color(int r, int g, int b) : this(255, r, g, b)
        {
        }

        public Color(int a, int r, int g, int b) : this((a << 24) | (r << 16) | (g << 8) | b)
        {
        }

        public int ToArgb { get; }

        public byte A => (byte)(ToArgb >> 24);

        public byte R => (byte)(ToArgb >> 16);

        public byte G => (byte)(ToArgb >> 8);

        public byte B => (byte)ToArgb;

        public static Color Transparent => new Color(0);

        public static Color White => new Color(-1);

        public static Color Black => new Color(255, 0, 0, 0);

        public static Color Argb(int a, int r, int g, int b) => new Color(a, r, g, b);

        public static Color Rgb(int r, int g, int b) => new Color(r, g, b);

        public static int GetAlphaComponent(int color) => (color >> 24) & 0xff;

        public static int GetRedComponent(int color) => (color >> 16) & 0xff;

        public static int GetGreenComponent(int color) => (color >> 8) & 0xff;

        public static int GetBlueComponent(int color) => color & 0xff;

        public static Color ParseColor(string colorString)
        {
            var value = System.Convert.ToUInt32(colorString.TrimStart('#'), 16);
            return new Color((int)(colorString.Length <= 7 ? value | 0xff000000 : value));
        }

        public static implicit operator int(Color color) => color.ToArgb;
    }
}
