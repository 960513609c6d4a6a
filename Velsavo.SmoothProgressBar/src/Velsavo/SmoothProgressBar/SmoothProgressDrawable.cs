using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views.Animations;

namespace Velsavo.SmoothProgressBar
{
	/// <summary>
	/// The indeterminate progress drawable of the smoothprogressbar library: coloured sections sliding along a line.
	/// It keeps the settings its Builder gave it; nothing is drawn.
	/// </summary>
	[Register ("fr/velsavo/android/smoothprogressbar/SmoothProgressDrawable", DoNotGenerateAcw=true)]
	public partial class SmoothProgressDrawable : Drawable
	{
		SmoothProgressDrawable (Builder builder)
		{
			Color = builder.color;
			Interpolator = builder.interpolator;
			SectionsCount = builder.sectionsCount;
			SeparatorLength = builder.separatorLength;
			StrokeWidth = builder.strokeWidth;
			Speed = builder.speed;
			Reversed = builder.reversed;
			MirrorMode = builder.mirrorMode;
		}

		public int Color { get; }

		public IInterpolator Interpolator { get; }

		public int SectionsCount { get; }

		public int SeparatorLength { get; }

		public float StrokeWidth { get; }

		public float Speed { get; }

		public bool Reversed { get; }

		public bool MirrorMode { get; }

		public bool IsRunning { get; private set; }

		public void Start () => IsRunning = true;

		public void Stop () => IsRunning = false;
	}
}
