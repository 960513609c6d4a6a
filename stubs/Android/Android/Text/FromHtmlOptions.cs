// Stands in for Android.Text.FromHtmlOptions (Mono.Android).
namespace Android.Text
{
    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
        ModeCompact = 63
    }
}
