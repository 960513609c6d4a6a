// Stands in for Android.Graphics.Color (Mono.Android): an ARGB colour whose channels can be set.
namespace Android.Graphics
{
    /// <summary>
    /// ParseColor reads only hex, treating six digits or fewer as opaque, where Android also
    /// accepts colour names such as red.
    /// </summary>
    public struct Color
    {
        int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public Color(int r, int g, int b) : this(255, r, g, b)
        {
        }

        public Color(int a, int r, int g, int b) : this((a << 24) | ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff))
        {
        }

        public int ToArgb() => _argb;

        public byte A
        {
            get => (byte)(_argb >> 24);
            set => _argb = (_argb & 0x00ffffff) | (value << 24);
        }

        public byte R
        {
            get => (byte)(_argb >> 16);
            set => _argb = (int)((_argb & 0xff00ffff) | (uint)(value << 16));
        }

        public byte G
        {
            get => (byte)(_argb >> 8);
            set => _argb = (int)((_argb & 0xffff00ff) | (uint)(value << 8));
        }

        public byte B
        {
            get => (byte)_argb;
            set => _argb = (int)((_argb & 0xffffff00) | value);
        }

        public static Color Transparent => new Color(0);

        public static Color White => new Color(-1);

        public static Color Argb(int a, int r, int g, int b) => new Color(a, r, g, b);

        public static Color ParseColor(string colorString)
        {
            var value = System.Convert.ToUInt32(colorString.TrimStart('#'), 16);
            return new Color((int)(colorString.Length <= 7 ? value | 0xff000000 : value));
        }

        public static implicit operator int(Color color) => color._argb;
    }
}
