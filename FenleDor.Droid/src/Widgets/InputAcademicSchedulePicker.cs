/*
 * A selector for input forms that shows the chosen year or term through its ToString and gives the
 * dialog a help text about how the choice affects the timetable.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace FenleDor.Droid.Widgets
{
    [Register("fenledor.droid.widgets.InputAcademicSchedulePicker")]
    public class InputAcademicSchedulePicker : AcademicScheduleSelector
    {
        protected InputAcademicSchedulePicker(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        public InputAcademicSchedulePicker(Context context) : this(context, null)
        {
        }

        /// <summary>
        /// Falls back to the pickerStyle theme attribute, the same default as EnumPicker.
        /// </summary>
        public InputAcademicSchedulePicker(Context context, IAttributeSet attrs) : this(context, attrs, Resource.Attribute.pickerStyle)
        {
        }

        public InputAcademicSchedulePicker(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected override string HelpText => "The selected year or term will determine how long this subject's classes will exist in your timetable for.";

        protected override void SetButtonTextImpl()
        {
            // With no selection the text becomes null.
            this.Text = this.SelectedItem?.ToString();
        }
    }
}
