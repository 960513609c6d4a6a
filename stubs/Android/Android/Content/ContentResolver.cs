// Stands in for Android.Content.ContentResolver (Mono.Android): only passed to Settings lookups.
namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
    }
}
