// Stands in for Android.Text.SpannableString (Mono.Android): text with the spans set on it.
using System.Collections.Generic;
using Java.Lang;

namespace Android.Text
{
    public class SpannableString : Java.Lang.Object, ISpannable
    {
        readonly string _text;

        public SpannableString(ICharSequence source)
        {
            _text = source?.ToString() ?? "";
            if (source is SpannableString spannable)
                Spans.AddRange(spannable.Spans);
        }

        public SpannableString(string source) : this(new Java.Lang.String(source))
        {
        }

        public List<(Java.Lang.Object What, int Start, int End)> Spans { get; } = new List<(Java.Lang.Object, int, int)>();

        /// <summary>
        /// Drops flags, checks no range, repeats re-set spans, unlike Android.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) => Spans.Add((what, start, end));

        public override string ToString() => _text;
    }
}
