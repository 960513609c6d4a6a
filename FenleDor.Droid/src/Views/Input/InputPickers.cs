using System;
using Android.App;
using Android.Widget;
using FenleDor.Globalization;

namespace FenleDor.Droid.Views.Input
{
    /// <summary>
    /// The buttons of the input layouts that open a date or time picker: the picker starts at the
    /// item's value, and the value picked is handed to the item.
    /// </summary>
    public static class InputPickers
    {
        public static void SetDatePickerButton(this Activity activity, int buttonId, Func<DateTime> getDate, Action<DateTime> setDate)
        {
            activity.FindViewById(buttonId).Click += (s, e) =>
            {
                var date = getDate();

                // DateTime months run 1 to 12 but Android expects 0 to 11.
                new DatePickerDialog(activity, new Listener { SetDate = setDate }, date.Year, date.Month - 1, date.Day).Show();
            };
        }

        public static void SetTimePickerButton(this Activity activity, int buttonId, Func<TimeSpan> getTime, Action<TimeSpan> setTime)
        {
            activity.FindViewById(buttonId).Click += (s, e) =>
            {
                var time = getTime();

                new TimePickerDialog(activity, new Listener { SetTime = setTime }, time.Hours, time.Minutes, DateTimeFormat.Is24Hour).Show();
            };
        }

        private class Listener : Java.Lang.Object, DatePickerDialog.IOnDateSetListener, TimePickerDialog.IOnTimeSetListener
        {
            public Action<DateTime> SetDate { get; set; }

            public Action<TimeSpan> SetTime { get; set; }

            public void OnDateSet(DatePicker view, int year, int month, int dayOfMonth) => SetDate(new DateTime(year, month + 1, dayOfMonth));

            public void OnTimeSet(TimePicker view, int hourOfDay, int minute) => SetTime(new TimeSpan(hourOfDay, minute, 0));
        }
    }
}
