// Stands in for Android.Graphics.Typeface (Mono.Android): a font named by its asset path or family.
using Android.Content.Res;

namespace Android.Graphics
{
    /// <summary>
    /// CreateFromAsset never opens the asset, and the path only becomes the name.
    /// </summary>
    public sealed class Typeface : Java.Lang.Object
    {
        Typeface(string name, TypefaceStyle style)
        {
            Name = name;
            Style = style;
        }

        public string Name { get; }

        public TypefaceStyle Style { get; }

        public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);

        public static Typeface CreateFromAsset(AssetManager assets, string path) => new Typeface(path, TypefaceStyle.Normal);

        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName, style);

        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.Name, style);
    }
}
