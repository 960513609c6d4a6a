// Stands in for Android.Webkit.WebSettings (Mono.Android).
namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }
}
