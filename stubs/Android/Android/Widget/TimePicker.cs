// Stands in for Android.Widget.TimePicker (Mono.Android): an hour and minute.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context)
        {
        }

        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected TimePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Hour and Minute are plain stored values here, unlike the real widget, which also raises
        /// its time-changed listener.
        /// </summary>
        public int Hour { get; set; }

        public int Minute { get; set; }
    }
}
