// Stands in for Android.Widget.NumberPicker (Mono.Android): a value kept within MinValue..MaxValue; a change is
// reported to the value-change listener.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public class NumberPicker : LinearLayout
    {
        int _value;
        IOnValueChangeListener _listener;

        public NumberPicker(Context context) : base(context)
        {
        }

        public NumberPicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected NumberPicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int MinValue { get; set; }

        public int MaxValue { get; set; }

        public int Value
        {
            get => _value;
            set
            {
                var old = _value;
                _value = Math.Max(MinValue, Math.Min(MaxValue, value));
                // Setting Value in code calls the listener here, unlike Android, where only a
                // change made by the user does.
                if (old != _value)
                    _listener?.OnValueChange(this, old, _value);
            }
        }

        public void SetOnValueChangedListener(IOnValueChangeListener onValueChangedListener) => _listener = onValueChangedListener;

        public interface IOnValueChangeListener : IJavaObject
        {
            void OnValueChange(NumberPicker picker, int oldVal, int newVal);
        }
    }
}
