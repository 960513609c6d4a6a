using Android.App;
using Android.OS;
using MvvmCross;
using MvvmCross.Base;
using FenleDor.Droid.Widgets;
using FenleDor.UI.Services;
using FenleDor.UI.ViewModels;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// The subjects of the chosen year or term; tapping one edits it, unless it is from the
    /// user's school, which is explained instead.
    /// </summary>
    [Activity(Label = "Manage Subjects")]
    public class SubjectsView : BaseNonCoreView<SubjectsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.subjects_view);

            FindViewById<StaticListView>(Resource.Id.subject_list).OnItemClick += (s, e) => ViewModel.EditCommand.Execute(e.DataContext);

            // The listener registered in OnViewModelSet may have fired before the layout was set.
            SetLonelyTextVisibility();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            ViewModel.EditErrorInteraction.Requested += EditErrorInteractionOnRequested;
            ViewModelListener.Listen(nameof(SubjectsViewModel.Items), SetLonelyTextVisibility);
        }

        /// <summary>
        /// The lonely text is shown only while the list is empty.
        /// </summary>
        private void SetLonelyTextVisibility()
        {
            FindViewById(Resource.Id.empty_text)?.SetVisible(ViewModel?.Items.Count == 0);
        }

        private void EditErrorInteractionOnRequested(object sender, MvxValueEventArgs<string> e)
        {
            Mvx.IoCProvider.Resolve<IDialogService>().ShowNotification(null, e.Value);
        }
    }
}
