using System;
using Android.Content;
using Android.Runtime;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Widget;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A text view whose links are first offered to the app: a link that no LinkClick handler
    /// takes opens its URL.
    /// </summary>
    [Register("fenledor.droid.widgets.RichTextView")]
    public class RichTextView : TextView
    {
        protected RichTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RichTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            MovementMethod = LinkMovementMethod.Instance;
        }

        public event EventHandler<LocalLinkEventArgs> LinkClick;

        /// <summary>
        /// Called by the link movement method with the spans under a tapped link.
        /// </summary>
        public void OnLinkClick(params Java.Lang.Object[] clickedSpans)
        {
            var args = new LocalLinkEventArgs(clickedSpans);

            LinkClick?.Invoke(this, args);

            if (!args.Handled && clickedSpans.Length > 0 && clickedSpans[0] is URLSpan urlSpan)
            {
                Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(urlSpan.URL)));
            }
        }
    }
}
