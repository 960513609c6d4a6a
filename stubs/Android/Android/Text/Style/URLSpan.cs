// Stands in for Android.Text.Style.URLSpan (Mono.Android).
namespace Android.Text.Style
{
    public class URLSpan : Java.Lang.Object
    {
        public URLSpan(string url)
        {
            URL = url;
        }

        public string URL { get; }
    }
}
