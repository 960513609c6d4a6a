// Stands in for Android.App.Result (Mono.Android).
namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1
    }
}
