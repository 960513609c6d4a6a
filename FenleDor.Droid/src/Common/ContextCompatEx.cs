using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;

namespace FenleDor.Droid.Common
{
    /// <summary>
    /// Colour resources as <see cref="Color"/> values.
    /// </summary>
    public static class ContextCompatEx
    {
        public static Color GetColor(Context context, int colorResId)
        {
            return new Color(ContextCompat.GetColor(context, colorResId));
        }
    }
}
