// Stands in for Android.Graphics.Drawables.Drawable (Mono.Android): bounds and state, nothing is drawn.
using System;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
    /// <summary>
    /// Draw is an empty virtual here but abstract in Android, so subclasses may leave it out.
    /// </summary>
    public abstract class Drawable : Java.Lang.Object
    {
        protected Drawable()
        {
        }

        protected Drawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual int Alpha { get; set; } = 255;

        public ColorStateList TintList { get; private set; }

        public ColorFilter ColorFilter { get; private set; }

        public virtual Drawable Mutate() => this;

        public void SetAlpha(int alpha) => Alpha = alpha;

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new ColorFilter(color, mode);

        public virtual void SetTintList(ColorStateList tint) => TintList = tint;

        public virtual void Draw(Canvas canvas)
        {
        }
    }
}
