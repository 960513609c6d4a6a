using Android.App;
using Android.OS;
using FenleDor.Data.UI;
using FenleDor.Droid.Fragments.Dialogs;
using FenleDor.UI.ViewModels.Input;

namespace FenleDor.Droid.Views.Input
{
    /// <summary>
    /// Editor for a subject. The colour button opens the colour picker, whose choice it applies;
    /// everything else comes from the bound layout and the base class.
    /// </summary>
    [Activity(Label = "Subject Input")]
    public class SubjectInputView : InputView<SubjectInputViewModel>, ColorPickerDialogFragment.IOnColorSetListener
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.subject_input_view);

            FindViewById(Resource.Id.color_button).Click += (s, e) =>
                new ColorPickerDialogFragment(this, ViewModel.Colors, ViewModel.SelectedColor).Show(SupportFragmentManager, "color-picker");
        }

        protected override string GetViewTitle(bool isNew)
        {
            return !isNew ? "Edit Subject" : "New Subject";
        }

        public void OnColorSet(UserColor color)
        {
            ViewModel.SelectedColor = color;
        }
    }
}
