// Stands in for Android.Net.Uri (Mono.Android): a parsed URI string.
namespace Android.Net
{
    /// <summary>
    /// A relative string keeps its query inside Path and gets a null Query, where Android splits
    /// the query out.
    /// </summary>
    public sealed class Uri : Java.Lang.Object, OS.IParcelable
    {
        readonly System.Uri _uri;
        readonly string _text;

        Uri(string text)
        {
            _text = text;
            System.Uri.TryCreate(text, System.UriKind.RelativeOrAbsolute, out _uri);
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public string Scheme => _uri != null && _uri.IsAbsoluteUri ? _uri.Scheme : null;

        public string Host => _uri != null && _uri.IsAbsoluteUri ? _uri.Host : null;

        public string Path => _uri != null && _uri.IsAbsoluteUri ? _uri.AbsolutePath : _text;

        public string Query => _uri != null && _uri.IsAbsoluteUri ? _uri.Query.TrimStart('?') : null;

        public string GetQueryParameter(string key)
        {
            foreach (var part in (Query ?? "").Split('&'))
            {
                var pair = part.Split(new[] { '=' }, 2);
                if (System.Uri.UnescapeDataString(pair[0]) == key)
                    return pair.Length > 1 ? System.Uri.UnescapeDataString(pair[1].Replace('+', ' ')) : "";
            }
            return null;
        }

        public override string ToString() => _text;
    }
}
