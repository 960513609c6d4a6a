// Stands in for Android.Graphics.Matrix (Mono.Android): a 3 x 3 transform kept as scale and translation.
namespace Android.Graphics
{
    public class Matrix : Java.Lang.Object
    {
        public float ScaleX { get; private set; } = 1f;

        public float ScaleY { get; private set; } = 1f;

        public float TranslateX { get; private set; }

        public float TranslateY { get; private set; }

        public void SetScale(float sx, float sy)
        {
            ScaleX = sx;
            ScaleY = sy;
        }

        public void PostTranslate(float dx, float dy)
        {
            TranslateX += dx;
            TranslateY += dy;
        }
    }
}
