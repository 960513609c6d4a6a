using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace MiroVo.DiscreteSeekBar
{
	/// <summary>
	/// The seek bar of the discreteseekbar library: a progress between Min and Max with its colours; a touch on it
	/// raises StartTrackingTouch, each move ProgressChanged and the release StopTrackingTouch. Nothing is drawn.
	/// </summary>
	[Register ("org/adw/library/widgets/discreteseekbar/DiscreteSeekBar", DoNotGenerateAcw=true)]
	public partial class DiscreteSeekBar : View
	{
		int progress;

		public DiscreteSeekBar (Context context) : base (context) {}

		public DiscreteSeekBar (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			int.TryParse (attrs?.GetAttributeValue (null, "dsb_max"), out var max);
			int.TryParse (attrs?.GetAttributeValue (null, "dsb_min"), out var min);
			Max = max > 0 ? max : 100;
			Min = min;
		}

		protected DiscreteSeekBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

		public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;

		public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;

		public int Min { get; set; }

		public int Max { get; set; } = 100;

		public int Progress {
			get => progress;
			set => SetProgress (value, false);
		}

		public int ThumbColor { get; private set; }

		public int ThumbPressedColor { get; private set; }

		public int ScrubberColor { get; private set; }

		public int TrackColor { get; private set; }

		void SetProgress (int value, bool fromUser)
		{
			value = Math.Max (Min, Math.Min (Max, value));
			if (value == progress)
				return;
			progress = value;
			ProgressChanged?.Invoke (this, new ProgressChangedEventArgs (this, value, fromUser));
		}

		/// <summary>The user drags the thumb to <paramref name="value"/> and lets go.</summary>
		public void Drag (int value)
		{
			StartTrackingTouch?.Invoke (this, new StartTrackingTouchEventArgs (this));
			SetProgress (value, true);
			StopTrackingTouch?.Invoke (this, new StopTrackingTouchEventArgs (this));
		}

		public void SetThumbColor (int startColor, int endColor)
		{
			ThumbColor = startColor;
			ThumbPressedColor = endColor;
		}

		public void SetScrubberColor (int color) => ScrubberColor = color;

		public void SetTrackColor (int color) => TrackColor = color;
	}
}
