// Stands in for Android.Util.DisplayMetrics (Mono.Android): a 720 x 1280 screen at density 2.
using System.Globalization;
using System.Linq;

namespace Android.Util
{
    /// <summary>
    /// A new instance starts filled in; Android's starts at zero until SetToDefaults.
    /// </summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 2f;

        public float ScaledDensity { get; set; } = 2f;

        public int DensityDpi { get; set; } = 320;

        public int WidthPixels { get; set; } = 720;

        public int HeightPixels { get; set; } = 1280;

        public float Xdpi { get; set; } = 320f;

        /// <summary>A dimension such as "16dp", "14sp" or "3px" in pixels.</summary>
        internal float ToPixels(string dimension)
        {
            var unit = new string(dimension.Reverse().TakeWhile(char.IsLetter).Reverse().ToArray());
            float.TryParse(dimension.Substring(0, dimension.Length - unit.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out var value);
            switch (unit)
            {
                case "dp":
                case "dip":
                    return value * Density;
                case "sp":
                    return value * ScaledDensity;
                case "pt":
                    return value * Xdpi / 72f;
                default:
                    return value;
            }
        }
    }
}
