// Stands in for Android.Content.Res.Resources (Mono.Android): values come from the project's Resources/values/*.xml,
// found through ResourceLoader.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public static Resources App { get; } = new Resources();

        /// <summary>
        /// Unlike Android, where this holds only the platform's own resources, this returns the
        /// app's resources.
        /// </summary>
        public static Resources System => App;

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public Configuration Configuration { get; } = new Configuration();

        public Theme NewTheme() => new Theme(this);

        public string GetString(int id) => Text(ResourceLoader.Value("String", id, "string"), id);

        public string GetString(int id, params Java.Lang.Object[] formatArgs) => Format(GetString(id), formatArgs);

        public Java.Lang.ICharSequence GetText(int id) => new Java.Lang.String(GetString(id));

        public string[] GetStringArray(int id) =>
            ResourceLoader.Value("Array", id, "string-array", "array")?.Elements("item").Select(e => ResourceLoader.Resolve(e.Value.Trim())).ToArray()
            ?? throw new NotFoundException("String array resource ID #0x" + id.ToString("x"));

        public string GetQuantityString(int id, int quantity)
        {
            var plurals = ResourceLoader.Value("Plurals", id, "plurals");
            // Quantity 0 picks "zero" here, and "other" is the fallback; Android follows the
            // locale's plural rules, so in English 0 picks "other".
            var item = plurals?.Elements("item").FirstOrDefault(e => (string)e.Attribute("quantity") == (quantity == 0 ? "zero" : quantity == 1 ? "one" : "other"))
                ?? plurals?.Elements("item").FirstOrDefault(e => (string)e.Attribute("quantity") == "other");
            return Text(item, id);
        }

        public string GetQuantityString(int id, int quantity, params Java.Lang.Object[] formatArgs) => Format(GetQuantityString(id, quantity), formatArgs);

        static string Text(System.Xml.Linq.XElement element, int id) =>
            element == null ? throw new NotFoundException("String resource ID #0x" + id.ToString("x")) : ResourceLoader.Resolve(element.Value.Trim()).Replace("\\'", "'").Replace("\\n", "\n").Replace("\\\"", "\"");

        /// <summary>Java format specifiers (%s, %d, %1$s, %.1f) as .NET composite format items.</summary>
        static string Format(string format, Java.Lang.Object[] args)
        {
            var next = 0;
            var net = Regex.Replace(format.Replace("{", "{{").Replace("}", "}}"), @"%(?:(\d+)\$)?(\.\d+)?([sdf%])", m =>
            {
                if (m.Groups[3].Value == "%")
                    return "%";
                var index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                return "{" + index + (m.Groups[2].Success ? ":F" + m.Groups[2].Value.Substring(1) : "") + "}";
            });
            return string.Format(CultureInfo.CurrentCulture, net, args.Select(a => (object)a?.ToString()).ToArray());
        }

        public Color GetColor(int id) => ParseColor(ResourceLoader.Value("Color", id, "color"), id);

        /// <summary>
        /// The theme is not consulted.
        /// </summary>
        public Color GetColor(int id, Theme theme) => GetColor(id);

        static Color ParseColor(System.Xml.Linq.XElement element, int id) =>
            element == null ? throw new NotFoundException("Color resource ID #0x" + id.ToString("x")) : Color.ParseColor(ResourceLoader.Resolve(element.Value.Trim()));

        public ColorStateList GetColorStateList(int id) => ColorStateList.ValueOf(GetColor(id));

        public float GetDimension(int id)
        {
            var element = ResourceLoader.Value("Dimension", id, "dimen");
            return element == null ? throw new NotFoundException("Dimension resource ID #0x" + id.ToString("x")) : DisplayMetrics.ToPixels(ResourceLoader.Resolve(element.Value.Trim()));
        }

        public int GetDimensionPixelSize(int id) => (int)Math.Round(GetDimension(id));

        /// <summary>
        /// A missing resource gives false here; Android throws NotFoundException.
        /// </summary>
        public bool GetBoolean(int id) => ResourceLoader.Resolve(ResourceLoader.Value("Boolean", id, "bool")?.Value.Trim()) == "true";

        /// <summary>A drawable file whose root is a &lt;shape&gt; gives a GradientDrawable, as on Android; any other a ColorDrawable.</summary>
        public Drawable GetDrawable(int id) =>
            ResourceLoader.Document("Drawable", "drawable", id)?.Name.LocalName == "shape" ? new GradientDrawable() : new ColorDrawable();

        public Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);

        /// <summary>
        /// defPackage is ignored, and a name written as type/name is not split as Android splits
        /// it; the result is 0 when nothing matches.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage) => ResourceLoader.IdOf(ResourceLoader.KindOf(defType), name);

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }

        public sealed class Theme : Java.Lang.Object
        {
            readonly Resources _resources;

            internal Theme(Resources resources)
            {
                _resources = resources;
            }

            /// <summary>Finds the attribute in the app's styles; a colour or dimension comes back in Data (dimensions as pixels).</summary>
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs)
            {
                var name = ResourceLoader.NameOf("Attribute", resid) ?? global::Android.Resource.Attribute.NameOf(resid);
                var value = name == null ? null : ResourceLoader.Resolve(ResourceLoader.StyleItem(name));
                if (value == null)
                    return false;
                outValue.String = value;
                outValue.Data = value.StartsWith("#") ? Color.ParseColor(value).ToArgb() : (int)_resources.DisplayMetrics.ToPixels(value);
                return true;
            }

            public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(null, attrs);
        }
    }
}
