// Stands in for Wdullaer.MaterialDateTimePicker.Time.TimePickerDialog (the MaterialDateTimePicker binding): a
// time picker shown as a dialog fragment; setting the time reports it to OnTimeSetListener.
using AndroidX.Fragment.App;
using Android.Runtime;

namespace Wdullaer.MaterialDateTimePicker.Time
{
    public class TimePickerDialog : DialogFragment
    {
        public IOnTimeSetListener OnTimeSetListener { get; set; }

        public int Hour { get; private set; }

        public int Minute { get; private set; }

        public int Second { get; private set; }

        public bool Is24HourMode { get; private set; }

        public static TimePickerDialog NewInstance(IOnTimeSetListener callback, int hourOfDay, int minute, bool is24HourMode) =>
            new TimePickerDialog { OnTimeSetListener = callback, Hour = hourOfDay, Minute = minute, Is24HourMode = is24HourMode };

        /// <summary>The user picks a time and presses OK.</summary>
        public void SetTime(int hourOfDay, int minute, int second)
        {
            Hour = hourOfDay;
            Minute = minute;
            Second = second;
            OnTimeSetListener?.OnTimeSet(this, hourOfDay, minute, second);
            Dismiss();
        }

        public interface IOnTimeSetListener : IJavaObject
        {
            void OnTimeSet(TimePickerDialog view, int hourOfDay, int minute, int second);
        }
    }
}
