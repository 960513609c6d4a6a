// Stands in for Android.Graphics.PorterDuff (Mono.Android).
namespace Android.Graphics
{
    /// <summary>
    /// Only five modes are listed.
    /// </summary>
    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode
        {
            Clear,
            Src,
            SrcIn,
            SrcAtop,
            Multiply
        }
    }
}
