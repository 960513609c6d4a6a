using Android.App;
using Android.OS;
using FenleDor.Data;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels.Input;

namespace FenleDor.Droid.Views.Input
{
    /// <summary>
    /// Editor for an academic year: name, dates and its terms, each term opening its own editor.
    /// </summary>
    [Activity(Label = "Academic Year Input")]
    public class AcademicYearInputView : DateRangeInputView<AcademicYear, AcademicYearInputViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.academic_year_input_view);

            FindViewById<StaticListView>(Resource.Id.term_list).OnItemClick += (s, e) => ViewModel.EditTermCommand.Execute(e.DataContext);
        }

        protected override string GetViewTitle(bool isNew)
        {
            return !isNew ? "Edit Academic Year" : "New Academic Year";
        }
    }
}
