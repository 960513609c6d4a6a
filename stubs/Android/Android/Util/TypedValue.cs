// Stands in for Android.Util.TypedValue (Mono.Android). A resolved dimension is kept in Data as pixels.
namespace Android.Util
{
    public class TypedValue : Java.Lang.Object
    {
        public int Data { get; set; }

        public string String { get; set; }

        public static int ComplexToDimensionPixelSize(int data, DisplayMetrics metrics) => data;

        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) =>
            metrics.ToPixels(value.ToString(System.Globalization.CultureInfo.InvariantCulture) + (unit == ComplexUnitType.Dip ? "dp" : unit.ToString().ToLowerInvariant()));
    }
}
