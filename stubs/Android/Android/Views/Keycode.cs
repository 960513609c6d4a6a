// Stands in for Android.Views.Keycode (Mono.Android).
namespace Android.Views
{
    public enum Keycode
    {
        Unknown = 0,
        Back = 4,
        Enter = 66,
        Del = 67,
        Menu = 82,
        Search = 84
    }
}
