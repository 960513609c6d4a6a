/*
 * Editor screen for a term, built on the date-range editor base and titled by whether the term is
 * new.
 */
using Android.App;
using Android.OS;
using FenleDor.Data;
using FenleDor.UI.ViewModels.Input;

namespace FenleDor.Droid.Views.Input
{
    /// <summary>
    /// Editor for a term of the academic year being edited.
    /// </summary>
    [Activity(Label = "Term Input")]
    public class AcademicTermInputView : DateRangeInputView<AcademicTerm, AcademicTermInputViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The base override attaches the date pickers here, so this layout must contain
            // start_date and end_date buttons.
            SetContentView(Resource.Layout.academic_term_input_view);
        }

        protected override string GetViewTitle(bool isNew)
        {
            return !isNew ? "Edit Term" : "New Term";
        }
    }
}
