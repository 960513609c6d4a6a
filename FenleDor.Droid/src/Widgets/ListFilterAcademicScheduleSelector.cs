/*
 * A selector used as a list filter, whose text describes the active filter and which hides itself
 * when there is nothing to say. The message depends on whether a schedule is selected, whether it
 * is current, and whether there are any items.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace FenleDor.Droid.Widgets
{
    [Register("fenledor.droid.widgets.ListFilterAcademicScheduleSelector")]
    public class ListFilterAcademicScheduleSelector : AcademicScheduleSelector
    {
        protected ListFilterAcademicScheduleSelector(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ListFilterAcademicScheduleSelector(Context context) : base(context)
        {
        }

        public ListFilterAcademicScheduleSelector(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ListFilterAcademicScheduleSelector(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected override string HelpText => string.Empty;

        protected override void SetButtonTextImpl()
        {
            // Stays null in the cases that should hide the button.
            string text = null;

            if (this.SelectedItem != null)
            {
                if (!this.SelectedItem.IsCurrent)
                {
                    // A non-current term gives "Filtered for non-current term (" followed by its
                    // Dates and ")"; anything that is not an AcademicYear is called a term.
                    text = $"Filtered for non-current {(this.SelectedItem is Data.AcademicYear ? "year" : "term")} ({this.SelectedItem.Dates})";
                }
                else if (this.SelectedItem is Data.AcademicYear academicYear && academicYear.Terms.Any())
                {
                    // A current year without terms, or a current term, sets no text and so hides
                    // the button.
                    text = "Showing all for the current year";
                }
            }
            else if (this.ItemsSource != null && this.ItemsSource.Count > 0)
            {
                // Offered only when there is no selection and ItemsSource has at least one item.
                text = "Filter for subjects without a year/term assigned";
            }

            // Gone also frees the layout space, and "Hidden" is set as the text anyway.
            if (text == null)
            {
                this.Visibility = Android.Views.ViewStates.Gone;
                this.Text = "Hidden";
            }
            else
            {
                this.Visibility = Android.Views.ViewStates.Visible;
                this.Text = text;
            }
        }
    }
}
