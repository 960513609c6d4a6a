// Stands in for Android.App.DatePickerDialog (Mono.Android): a dialog holding a DatePicker; its positive button
// reports the date to the listener.
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.App
{
    public class DatePickerDialog : Dialog
    {
        readonly IOnDateSetListener _listener;

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth) : base(context)
        {
            _listener = listener;
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, month, dayOfMonth);
            SetContentView(DatePicker);
        }

        public DatePicker DatePicker { get; }

        /// <summary>
        /// Not in Android's DatePickerDialog: the host calls this in place of a tap on the positive
        /// button, which reports the date and then dismisses.
        /// </summary>
        public void PerformPositiveClick()
        {
            _listener?.OnDateSet(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth);
            Dismiss();
        }

        public interface IOnDateSetListener : IJavaObject
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }
    }
}
