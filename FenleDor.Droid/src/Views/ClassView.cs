using System;
using Android.App;
using Android.OS;
using MvvmCross;
using FenleDor.Data;
using FenleDor.Droid.Common;
using FenleDor.Droid.Platform;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels.View;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// Class detail: its times, the tasks of the shown occurrence, and edit, delete or leave.
    /// </summary>
    [Activity]
    public class ClassView : EntityView<Class, ClassViewModel>
    {
        private readonly WeakReference<Dialog> _progressDialogReference = new WeakReference<Dialog>(null);

        public override int LayoutResourceId => Resource.Layout.class_view;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            FindViewById<StaticListView>(Resource.Id.task_list).OnItemClick += TaskListOnItemClick;
            FindViewById<StaticListView>(Resource.Id.overdue_task_list).OnItemClick += TaskListOnItemClick;

            // The listener registered in OnViewModelSet may have fired before the layout was set.
            SetEditActionsVisibility();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            ViewModelListener
                .Listen(nameof(ClassViewModel.IsReadOnly), SetEditActionsVisibility)
                .Listen(nameof(ClassViewModel.IsLeaving), () => RunOnUiThread(() =>
                    DialogHelper.ShowOrHideProgressDialog(this, _progressDialogReference, ViewModel.IsLeaving, "Leaving...")));
        }

        /// <summary>
        /// A class the user cannot edit (a student's school class) offers neither edit nor delete.
        /// </summary>
        private void SetEditActionsVisibility()
        {
            this.SafeGet(x => x.FindViewById(Resource.Id.edit_actions))?.SetVisible(ViewModel != null && !ViewModel.IsReadOnly);
        }

        private void TaskListOnItemClick(object sender, StaticListView.ItemClickEventArgs e)
        {
            Mvx.IoCProvider.Resolve<IDroidNavigationService>().ViewEntity((Task)e.DataContext, e.View);
        }

        protected override void OnDestroy()
        {
            ViewModel?.CancelPendingRequests();

            base.OnDestroy();
        }
    }
}
