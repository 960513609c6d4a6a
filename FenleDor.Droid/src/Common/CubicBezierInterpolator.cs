using Android.Views.Animations;

namespace FenleDor.Droid.Common
{
    /// <summary>
    /// Eases along a cubic Bézier curve from (0,0) to (1,1) with the control points (x1,y1) and (x2,y2).
    /// </summary>
    public class CubicBezierInterpolator : Java.Lang.Object, IInterpolator
    {
        private readonly float _x1, _y1, _x2, _y2;

        public CubicBezierInterpolator(float x1, float y1, float x2, float y2)
        {
            _x1 = x1;
            _y1 = y1;
            _x2 = x2;
            _y2 = y2;
        }

        public float GetInterpolation(float input)
        {
            // The curve parameter t whose x equals the input is found by bisection; x rises with t.
            float low = 0f, high = 1f, t = input;

            for (var i = 0; i < 24; i++)
            {
                t = (low + high) / 2;

                if (Bezier(t, _x1, _x2) < input)
                    low = t;
                else
                    high = t;
            }

            return Bezier(t, _y1, _y2);
        }

        private static float Bezier(float t, float p1, float p2)
        {
            var u = 1 - t;

            return 3 * u * u * t * p1 + 3 * u * t * t * p2 + t * t * t;
        }
    }
}
