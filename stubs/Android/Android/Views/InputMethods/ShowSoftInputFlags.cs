// Stands in for Android.Views.InputMethods.ShowSoftInputFlags (Mono.Android).
namespace Android.Views.InputMethods
{
    public enum ShowSoftInputFlags
    {
        None = 0,
        Implicit = 1,
        Forced = 2
    }
}
