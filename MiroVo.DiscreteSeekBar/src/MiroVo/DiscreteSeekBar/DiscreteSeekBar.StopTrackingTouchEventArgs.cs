/*
 * Carries the StopTrackingTouch event that Drag raises after it sets progress; only the seek bar.
 */
using System;

namespace MiroVo.DiscreteSeekBar
{
	public partial class DiscreteSeekBar
	{
		public class StopTrackingTouchEventArgs : EventArgs
		{
			public StopTrackingTouchEventArgs (DiscreteSeekBar seekBar)
			{
				SeekBar = seekBar;
			}

			public DiscreteSeekBar SeekBar { get; }
		}
	}
}
