// Stands in for Android.Content.ActivityNotFoundException (Mono.Android).
namespace Android.Content
{
    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException()
        {
        }

        public ActivityNotFoundException(string detailMessage) : base(detailMessage)
        {
        }
    }
}
