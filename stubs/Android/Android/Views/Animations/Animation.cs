// Stands in for Android.Views.Animations.Animation (Mono.Android): nothing moves; starting it reports start and end at once.
using System;

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        public event EventHandler<AnimationStartEventArgs> AnimationStart;

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        /// <summary>
        /// Duration, FillAfter and Interpolator are kept but affect nothing, unlike Android.
        /// </summary>
        public long Duration { get; set; }

        public bool FillAfter { get; set; }

        public IInterpolator Interpolator { get; set; }

        internal void Run()
        {
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }
    }
}
