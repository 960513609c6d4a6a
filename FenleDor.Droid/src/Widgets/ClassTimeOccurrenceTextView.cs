using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using FenleDor.Data;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Shows on which days a class time occurs ("Monday, Wednesday" or its rotation days); its time
    /// is shown beside. The time's own change events are not watched; the owner calls NotifyValueChanged.
    /// </summary>
    [Register("fenledor.droid.widgets.ClassTimeOccurrenceTextView")]
    public class ClassTimeOccurrenceTextView : TextView
    {
        private ClassTime _value;

        protected ClassTimeOccurrenceTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ClassTimeOccurrenceTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ClassTime Value
        {
            get => _value;
            set
            {
                _value = value;
                NotifyValueChanged();
            }
        }

        public void NotifyValueChanged()
        {
            Text = _value?.GetDaysText();
        }
    }
}
