// Stands in for AndroidX.AppCompat.Graphics.Drawable.DrawerArrowDrawable (Xamarin.AndroidX.AppCompat): the code
// imports its namespace only.
namespace AndroidX.AppCompat.Graphics.Drawable
{
    public class DrawerArrowDrawable : Android.Graphics.Drawables.Drawable
    {
    }
}
