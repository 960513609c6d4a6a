// Stands in for Android.Widget.Toast (Mono.Android): Toast.Shown lists the toasts shown and not cancelled.
using System.Collections.Generic;
using Android.Content;

namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
        public static List<Toast> Shown { get; } = new List<Toast>();

        Toast(string text, ToastLength duration)
        {
            Text = text;
            Duration = duration;
        }

        public string Text { get; }

        public ToastLength Duration { get; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId), duration);

        /// <summary>
        /// A toast stays in Shown until Cancel is called, unlike the real one, which goes away when
        /// its duration ends.
        /// </summary>
        public void Show() => Shown.Add(this);

        public void Cancel() => Shown.Remove(this);
    }
}
