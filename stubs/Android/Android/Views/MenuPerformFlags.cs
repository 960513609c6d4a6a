// Stands in for Android.Views.MenuPerformFlags (Mono.Android).
namespace Android.Views
{
    public enum MenuPerformFlags
    {
        None = 0,
    }
}
