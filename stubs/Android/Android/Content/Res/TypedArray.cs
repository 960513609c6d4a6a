// Stands in for Android.Content.Res.TypedArray (Mono.Android): reads a view's layout attributes by their attr ids.
using Android.Graphics;
using Android.Util;

namespace Android.Content.Res
{
    public class TypedArray : Java.Lang.Object
    {
        readonly IAttributeSet _set;
        readonly int[] _attrs;

        internal TypedArray(IAttributeSet set, int[] attrs)
        {
            _set = set;
            _attrs = attrs;
        }

        public int Length() => _attrs.Length;

        string Raw(int index)
        {
            var name = index < _attrs.Length ? ResourceLoader.StyleableAttribute(_attrs, index) ?? ResourceLoader.NameOf("Attribute", _attrs[index]) : null;
            return name == null ? null : _set?.GetAttributeValue(null, name);
        }

        string Text(int index) => ResourceLoader.Resolve(Raw(index));

        public bool HasValue(int index) => Raw(index) != null;

        public string GetString(int index) => Text(index);

        public string GetText(int index) => Text(index);

        public int GetInt(int index, int defValue) => int.TryParse(Text(index), out var value) ? value : defValue;

        public int GetInteger(int index, int defValue) => GetInt(index, defValue);

        public bool GetBoolean(int index, bool defValue) => bool.TryParse(Text(index), out var value) ? value : defValue;

        public float GetFloat(int index, float defValue) => float.TryParse(Text(index), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : defValue;

        public int GetColor(int index, int defValue) => Text(index) is string text && text.StartsWith("#") ? Color.ParseColor(text).ToArgb() : defValue;

        public float GetDimension(int index, float defValue) => Text(index) is string text ? Resources.App.DisplayMetrics.ToPixels(text) : defValue;

        /// <summary>
        /// This truncates the pixels; Android rounds them.
        /// </summary>
        public int GetDimensionPixelSize(int index, int defValue) => (int)GetDimension(index, defValue);

        public int GetResourceId(int index, int defValue)
        {
            var raw = Raw(index);
            if (raw == null || !raw.StartsWith("@") || !raw.Contains('/'))
                return defValue;
            var parts = raw.Substring(1).Replace("+", "").Split('/');
            var id = ResourceLoader.IdOf(ResourceLoader.KindOf(parts[0]), parts[1]);
            return id == 0 ? defValue : id;
        }

        /// <summary>
        /// This does nothing, so the array stays readable afterwards, whereas Android throws when a
        /// recycled TypedArray is used.
        /// </summary>
        public void Recycle()
        {
        }
    }
}
