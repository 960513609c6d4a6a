// Stands in for Android.Webkit.WebView (Mono.Android): there is no browser engine; LoadUrl tells the client the page
// started and finished (a client may take the URL over instead), and the URLs loaded are kept.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Webkit
{
    public class WebView : AbsoluteLayout
    {
        WebViewClient _client = new WebViewClient();

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        public string Title => Url;

        public List<string> LoadedUrls { get; } = new List<string>();

        public void SetWebViewClient(WebViewClient client) => _client = client;

        public void LoadUrl(string url)
        {
            if (Url != null && _client.ShouldOverrideUrlLoading(this, url))
                return;
            Url = url;
            LoadedUrls.Add(url);
            _client.OnPageStarted(this, url, null);
            _client.OnPageFinished(this, url);
        }

        public void StopLoading()
        {
        }
    }
}
