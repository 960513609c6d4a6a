/*
 * Hosts a time picker dialog that starts at a given time and reports the choice to a given
 * listener, and the instance is retained across configuration changes. An instance made through
 * the parameterless constructor closes itself once started.
 */
using System;
using FenleDor.Globalization;
using Android.App;
using Android.OS;

namespace FenleDor.Droid.Fragments.Dialogs
{
	public sealed class TimePickerDialogFragment
		: DialogFragment
	{
		private TimeSpan _time;
		private readonly TimePickerDialog.IOnTimeSetListener _listener;
		private readonly bool _dismissOnStart;

		public TimePickerDialogFragment() : base()
		{
			// A system-recreated instance has no time or listener, so it dismisses itself once started.
			_dismissOnStart = true;
		}

		public override void OnStart()
		{
			base.OnStart();
			if (_dismissOnStart)
				this.DismissAllowingStateLoss();
		}

		public TimePickerDialogFragment(TimeSpan time, TimePickerDialog.IOnTimeSetListener listener)
		{
			_listener = listener;
			_time = time;
			this.RetainInstance = true;
		}

		public override Dialog OnCreateDialog(Bundle savedState)
		{
			// Only the Hours and Minutes parts are used, so any days or seconds in the TimeSpan
			// are dropped.
			return new TimePickerDialog(this.Activity, _listener, _time.Hours, _time.Minutes, DateTimeFormat.Is24Hour);
		}
	}
}
