// Stands in for AndroidX.Core.Content.ContextCompat (Xamarin.AndroidX.Core).
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;

namespace AndroidX.Core.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);

        public static ColorStateList GetColorStateList(Context context, int id) => context.Resources.GetColorStateList(id);

        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);

        /// <summary>
        /// The options bundle is dropped here; the real call passes it on when starting the
        /// activity.
        /// </summary>
        public static void StartActivity(Context context, Intent intent, Bundle options) => context.StartActivity(intent);
    }
}
