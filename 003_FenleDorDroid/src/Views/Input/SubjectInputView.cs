using Android.App;
using Android.OS;
using FenleDor.UI.ViewModels.Input;

namespace FenleDor.Droid.Views.Input
{
    /// <summary>
    /// Editor for a subject. Everything else comes from the bound layout and the base class.
    /// </summary>
    [Activity(Label = "Subject Input")]
    public class SubjectInputView : InputView<SubjectInputViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.subject_input_view);
        }

        protected override string GetViewTitle(bool isNew)
        {
            return !isNew ? "Edit Subject" : "New Subject";
        }
    }
}
