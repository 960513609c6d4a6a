// Stands in for AndroidX.Core.View.ViewCompat (Xamarin.AndroidX.Core).
using Android.Content.Res;

namespace AndroidX.Core.View
{
    public class ViewCompat : Java.Lang.Object
    {
        public static void SetBackgroundTintList(Android.Views.View view, ColorStateList tintList) => view.Background?.SetTintList(tintList);
    }
}
