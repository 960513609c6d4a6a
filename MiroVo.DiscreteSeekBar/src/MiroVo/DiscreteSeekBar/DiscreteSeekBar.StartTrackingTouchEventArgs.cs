/*
 * Carries the StartTrackingTouch event that Drag raises before it sets progress; it holds only the
 * seek bar.
 */
using System;

namespace MiroVo.DiscreteSeekBar
{
	public partial class DiscreteSeekBar
	{
		public class StartTrackingTouchEventArgs : EventArgs
		{
			public StartTrackingTouchEventArgs (DiscreteSeekBar seekBar)
			{
				SeekBar = seekBar;
			}

			public DiscreteSeekBar SeekBar { get; }
		}
	}
}
