using Android.Content;
using Android.Graphics;
using FenleDor.Data;
using FenleDor.Data.UI;
using FenleDor.Droid.Common;
using FenleDor.Utility;
using MvvmCross;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Styles a task row from its task: subject colour strip and name, the due date (red when
    /// overdue), and a struck-through, faded title once the task is complete.
    /// </summary>
    public static class TaskListItemHelper
    {
        private const float CompleteAlpha = 0.5f;

        public static void ApplyStyles(ITaskListItem item, Context context)
        {
            if (!(item.DataContext is Task task)) return;

            // Premium colours show only when the user may use them; otherwise they come out grey.
            var canUsePremiumColor = Mvx.IoCProvider.Resolve<IFeatureService>().CanUseFeatureAsync(Feature.UserColors, default).GetAwaiter().GetResult();
            item.ColorView.SetBackgroundColor(new Color(UserColors.GetColor(task.Subject?.Color, canUsePremiumColor).Color.ToArgb()));

            item.SubTitleView.Text = task.Subject?.Name;

            item.CaptionView.Text = task.DueDate.ToShortDateString();
            item.CaptionView.SetTextColor(task.IsOverdue
                ? new Color(UserColors.Attention.ToArgb())
                : ContextCompatEx.GetColor(context, Resource.Color.LightTextColor));

            item.TitleView.PaintFlags = task.IsComplete
                ? item.TitleView.PaintFlags | PaintFlags.StrikeThruText
                : item.TitleView.PaintFlags & ~PaintFlags.StrikeThruText;

            item.InnerView.Alpha = task.IsComplete ? CompleteAlpha : 1f;
        }
    }
}
