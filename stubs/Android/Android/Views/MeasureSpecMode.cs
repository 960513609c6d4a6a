// Stands in for Android.Views.MeasureSpecMode (Mono.Android).
namespace Android.Views
{
    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1 << 30,
        AtMost = 2 << 30
    }
}
