// Stand-in for MvvmCross's Color plugin Android extensions, written for this project.
namespace MvvmCross.Plugin.Color.Platforms.Android
{
    public static class MvxColorExtensions
    {
        /// <summary>
        /// The same ARGB colour as an Android colour.
        /// </summary>
        public static global::Android.Graphics.Color ToNativeColor(this System.Drawing.Color color)
        {
            return new global::Android.Graphics.Color(color.A, color.R, color.G, color.B);
        }
    }
}
