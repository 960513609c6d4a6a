// Stands in for Android.Text.Html (Mono.Android): HTML becomes its text, links kept as URLSpans.
using System.Net;
using System.Text.RegularExpressions;
using Android.Text.Style;

namespace Android.Text
{
    public static class Html
    {
        public static ISpanned FromHtml(string source)
        {
            var links = Regex.Matches(source ?? "", "<a\\s[^>]*href=\"([^\"]*)\"[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            var text = Regex.Replace(source ?? "", "<br\\s*/?>", "\n", RegexOptions.IgnoreCase);
            // Other tags are just dropped, unlike Android, which adds style spans and paragraph
            // breaks.
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", ""));
            var result = new SpannableString(text);
            foreach (Match link in links)
            {
                var label = WebUtility.HtmlDecode(Regex.Replace(link.Groups[2].Value, "<[^>]+>", ""));
                var start = text.IndexOf(label);
                if (start >= 0)
                    result.SetSpan(new URLSpan(link.Groups[1].Value), start, start + label.Length, SpanTypes.ExclusiveExclusive);
            }
            return result;
        }
    }
}
