// Stands in for Android.Views.Display (Mono.Android): the screen the app's resources describe.
using Android.Content.Res;
using Android.Util;

namespace Android.Views
{
    public class Display : Java.Lang.Object
    {
        /// <summary>
        /// Leaves Xdpi as it was; Android's fills every field.
        /// </summary>
        public void GetMetrics(DisplayMetrics outMetrics)
        {
            var metrics = Resources.App.DisplayMetrics;
            outMetrics.Density = metrics.Density;
            outMetrics.ScaledDensity = metrics.ScaledDensity;
            outMetrics.DensityDpi = metrics.DensityDpi;
            outMetrics.WidthPixels = metrics.WidthPixels;
            outMetrics.HeightPixels = metrics.HeightPixels;
        }
    }
}
