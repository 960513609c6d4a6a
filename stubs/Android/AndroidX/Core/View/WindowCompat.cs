// Stands in for AndroidX.Core.View.WindowCompat (Xamarin.AndroidX.Core).
using Android.Views;

namespace AndroidX.Core.View
{
    public class WindowCompat : Java.Lang.Object
    {
        /// <summary>
        /// The controller here does not act on the window.
        /// </summary>
        public static WindowInsetsControllerCompat GetInsetsController(Window window, Android.Views.View view) => new WindowInsetsControllerCompat();
    }
}
