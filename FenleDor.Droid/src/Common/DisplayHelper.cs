/*
 * Converts between dp and pixels using the application context's display density, so the result
 * does not depend on any one activity.
 */
using System;
using Android.App;
using Android.Util;

namespace FenleDor.Droid.Common
{
    /// <summary>
    /// Converts between density-independent pixels and screen pixels.
    /// </summary>
    public static class DisplayHelper
    {
        public static DisplayMetrics GetDisplayMetrics()
        {
            return Application.Context.Resources.DisplayMetrics;
        }

        public static int DpsToPixels(float dps)
        {
            return DpsToPixels(GetDisplayMetrics(), dps);
        }

        public static int DpsToPixels(DisplayMetrics metrics, float dps)
        {
            // Math.Round rounds halves to even, so 3 dp at density 1.5 gives 4.5, which becomes 4
            // pixels.
            return (int)Math.Round(dps * metrics.Density);
        }

        public static int PixelsToDps(int pixels)
        {
            // Pixels divided by a float density gives a float, which is then rounded; 32 pixels at
            // density 2 gives 16 dp.
            return (int)Math.Round(pixels / GetDisplayMetrics().Density);
        }
    }
}
