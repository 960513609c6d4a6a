/*
 * Specialises AcademicScheduleSelector for subject input by supplying its own help text and button
 * label. The label moves through three states: a prompt to set up schedules in settings when there
 * are no items, a prompt to choose a year or term when nothing is selected, and otherwise the
 * selected schedule's description.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using FenleDor.Data;
using FenleDor.Utility;

namespace FenleDor.Droid.Widgets
{
    public class InputAcademicScheduleSelector : AcademicScheduleSelector
    {
        /// <summary>
        /// The four constructors only forward to the base selector for the Java-handle and
        /// layout-inflation paths.
        /// </summary>
        protected InputAcademicScheduleSelector(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public InputAcademicScheduleSelector(Context context)
            : base(context)
        {
        }

        public InputAcademicScheduleSelector(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public InputAcademicScheduleSelector(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        protected override string HelpText
        {
            get { return "The selected year or term will determine how long this subject's classes will exist in your timetable for."; }
        }

        protected override void SetButtonText()
        {
            // A null or empty ItemsSource takes precedence over the selection check.
            if (ItemsSource == null || ItemsSource.Count == 0)
            {
                SetText(Resource.String.ScheduleSelectorChooseFromSettings);
            }
            else if (this.SelectedItem == null)
            {
                SetText(Resource.String.ScheduleSelectorChooseYearOrTerm);
            }
            else
            {
                var schedule = this.SelectedItem;

                // A term is shown as its year and title-cased name joined by " | "; any other
                // schedule uses its ToString.
                if (schedule is AcademicTerm)
                {
                    var term = (AcademicTerm)schedule;
                    var year = term.Year;

                    SetText("{0} | {1}".FormatWith(year, term.Name.ToTitleCase()), BufferType.Normal);
                }
                else
                {
                    SetText(schedule.ToString(), BufferType.Normal);
                }
            }
        }
    }
}
