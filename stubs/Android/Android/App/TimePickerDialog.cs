// Stands in for Android.App.TimePickerDialog (Mono.Android): a dialog holding a TimePicker; its positive button
// reports the time to the listener.
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.App
{
    public class TimePickerDialog : Dialog
    {
        readonly IOnTimeSetListener _listener;

        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            _listener = listener;
            TimePicker = new TimePicker(context) { Hour = hourOfDay, Minute = minute };
            SetContentView(TimePicker);
        }

        public TimePicker TimePicker { get; }

        public void PerformPositiveClick()
        {
            _listener?.OnTimeSet(TimePicker, TimePicker.Hour, TimePicker.Minute);
            Dismiss();
        }

        public interface IOnTimeSetListener : IJavaObject
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }
    }
}
