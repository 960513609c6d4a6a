// Stands in for Android.Text.Method.LinkMovementMethod (Mono.Android).
namespace Android.Text.Method
{
    /// <summary>
    /// Unlike Android's, follows no links.
    /// </summary>
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        static readonly LinkMovementMethod _instance = new LinkMovementMethod();

        public static IMovementMethod Instance => _instance;
    }
}
