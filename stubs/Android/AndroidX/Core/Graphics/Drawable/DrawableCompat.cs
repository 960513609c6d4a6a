// Stands in for AndroidX.Core.Graphics.Drawable.DrawableCompat (Xamarin.AndroidX.Core).
using Android.Content.Res;

namespace AndroidX.Core.Graphics.Drawable
{
    public class DrawableCompat : Java.Lang.Object
    {
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;

        /// <summary>
        /// Null is ignored here; the real call throws.
        /// </summary>
        public static void SetTintList(Android.Graphics.Drawables.Drawable drawable, ColorStateList tint) => drawable?.SetTintList(tint);
    }
}
