// Stands in for Android.Graphics.TypefaceStyle (Mono.Android).
namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal,
        Bold,
        Italic,
        BoldItalic
    }
}
