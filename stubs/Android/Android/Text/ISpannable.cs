// Stands in for Android.Text.ISpannable (Mono.Android).
namespace Android.Text
{
    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
    }
}
