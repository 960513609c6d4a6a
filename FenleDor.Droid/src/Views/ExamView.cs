using Android.App;
using Android.OS;
using MvvmCross;
using FenleDor.Data;
using FenleDor.Droid.Platform;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels.View;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// Exam detail: date, duration, room, seat, its tasks and the classes it clashes with.
    /// </summary>
    [Activity]
    public class ExamView : EntityView<Exam, ExamViewModel>
    {
        public override int LayoutResourceId => Resource.Layout.exam_view;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            FindViewById<StaticListView>(Resource.Id.task_list).OnItemClick += (s, e) =>
                Mvx.IoCProvider.Resolve<IDroidNavigationService>().ViewEntity((Task)e.DataContext, e.View);
        }
    }
}
