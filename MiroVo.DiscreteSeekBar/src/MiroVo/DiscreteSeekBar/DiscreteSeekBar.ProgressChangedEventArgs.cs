/*
 * Carries one ProgressChanged event: the seek bar, its progress after clamping to Min–Max, and
 * whether Drag caused it.
 */
using System;

namespace MiroVo.DiscreteSeekBar
{
	public partial class DiscreteSeekBar
	{
		public class ProgressChangedEventArgs : EventArgs
		{
			public ProgressChangedEventArgs (DiscreteSeekBar seekBar, int value, bool fromUser)
			{
				SeekBar = seekBar;
				Value = value;
				FromUser = fromUser;
			}

			public DiscreteSeekBar SeekBar { get; }

			public int Value { get; }

			public bool FromUser { get; }
		}
	}
}
