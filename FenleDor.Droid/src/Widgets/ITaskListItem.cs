using Android.Views;
using Android.Widget;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A row showing a task, with the views that TaskListItemHelper styles.
    /// </summary>
    public interface ITaskListItem
    {
        object DataContext { get; }

        View ColorView { get; }

        View InnerView { get; }

        TextView TitleView { get; }

        TextView SubTitleView { get; }

        TextView CaptionView { get; }
    }
}
