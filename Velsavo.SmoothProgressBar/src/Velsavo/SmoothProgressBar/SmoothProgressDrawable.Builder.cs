/*
 * Fluent builder for SmoothProgressDrawable. Each setter stores one value in an internal field and
 * returns the same builder so calls chain. Build passes the builder to the drawable's private
 * constructor, which reads those fields.
 */
using Android.Content;
using Android.Runtime;
using Android.Views.Animations;

namespace Velsavo.SmoothProgressBar
{
	public partial class SmoothProgressDrawable
	{
		/// <summary>Collects the drawable's settings; the defaults are the library's (4 sections, speed 1).</summary>
		[Register ("fr/velsavo/android/smoothprogressbar/SmoothProgressDrawable$Builder", DoNotGenerateAcw=true)]
		public class Builder : Java.Lang.Object
		{
			/// <summary>
			/// The cast is unchecked because the literal is larger than int.MaxValue; it becomes a
			/// negative int.
			/// </summary>
			internal int color = unchecked ((int) 0xff33b5e5);
			internal IInterpolator interpolator = new AccelerateInterpolator ();
			internal int sectionsCount = 4;
			internal int separatorLength;
			internal float strokeWidth;
			internal float speed = 1f;
			internal bool reversed;
			internal bool mirrorMode;

			public Builder (Context context)
			{
				// Four density-independent pixels in device pixels; the separator is truncated, so
				// a density of 2.625 gives 10, not 10.5.
				separatorLength = (int) (4 * context.Resources.DisplayMetrics.Density);
				strokeWidth = 4 * context.Resources.DisplayMetrics.Density;
			}

			public Builder Color (int color)
			{
				this.color = color;
				return this;
			}

			public Builder Interpolator (IInterpolator interpolator)
			{
				this.interpolator = interpolator;
				return this;
			}

			public Builder SectionsCount (int sectionsCount)
			{
				this.sectionsCount = sectionsCount;
				return this;
			}

			public Builder SeparatorLength (int separatorLength)
			{
				this.separatorLength = separatorLength;
				return this;
			}

			public Builder StrokeWidth (float strokeWidth)
			{
				this.strokeWidth = strokeWidth;
				return this;
			}

			public Builder Speed (float speed)
			{
				this.speed = speed;
				return this;
			}

			public Builder Reversed (bool reversed)
			{
				this.reversed = reversed;
				return this;
			}

			public Builder MirrorMode (bool mirrorMode)
			{
				this.mirrorMode = mirrorMode;
				return this;
			}

			/// <summary>
			/// The drawable copies each value at this point (the interpolator by reference), so
			/// later setter calls do not change a drawable already built.
			/// </summary>
			public SmoothProgressDrawable Build () => new SmoothProgressDrawable (this);
		}
	}
}
