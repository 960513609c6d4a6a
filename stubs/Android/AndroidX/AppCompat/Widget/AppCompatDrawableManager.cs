// Stands in for AndroidX.AppCompat.Widget.AppCompatDrawableManager (Xamarin.AndroidX.AppCompat).
using Android.Content;
using Android.Graphics.Drawables;

namespace AndroidX.AppCompat.Widget
{
    public sealed class AppCompatDrawableManager : Java.Lang.Object
    {
        static readonly AppCompatDrawableManager _instance = new AppCompatDrawableManager();

        public static AppCompatDrawableManager Get() => _instance;

        public Drawable GetDrawable(Context context, int resId) => context.Resources.GetDrawable(resId);
    }
}
