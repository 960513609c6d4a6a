// Stands in for Android.Views.ViewPropertyAnimator (Mono.Android): applies each target value at once, nothing is animated.
using Android.Animation;

namespace Android.Views
{
    public sealed class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View _view;

        internal ViewPropertyAnimator(View view)
        {
            _view = view;
        }

        public ViewPropertyAnimator Alpha(float value)
        {
            _view.Alpha = value;
            return this;
        }

        public ViewPropertyAnimator TranslationY(float value)
        {
            _view.TranslationY = value;
            return this;
        }

        public ViewPropertyAnimator TranslationX(float value)
        {
            _view.TranslationX = value;
            return this;
        }

        public ViewPropertyAnimator TranslationXBy(float value)
        {
            _view.TranslationX += value;
            return this;
        }

        /// <summary>
        /// The duration is ignored; any value gives the same immediate change.
        /// </summary>
        public ViewPropertyAnimator SetDuration(long duration) => this;

        public ViewPropertyAnimator SetInterpolator(ITimeInterpolator interpolator) => this;

        public void Start()
        {
        }
    }
}
