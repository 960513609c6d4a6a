// Stands in for AndroidX.Core.View.WindowInsetsCompat (Xamarin.AndroidX.Core).
namespace AndroidX.Core.View
{
    public class WindowInsetsCompat : Java.Lang.Object
    {
        public static class Type
        {
            public static int StatusBars() => 1;

            public static int NavigationBars() => 2;

            public static int SystemBars() => StatusBars() | NavigationBars();
        }
    }
}
