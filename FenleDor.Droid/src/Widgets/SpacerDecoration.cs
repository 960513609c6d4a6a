using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenleDor.Droid.Common;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Leaves a gap above the first row and below every row, so cards do not touch.
    /// </summary>
    public class SpacerDecoration : RecyclerView.ItemDecoration
    {
        private const float SpaceDps = 8f;

        private readonly int _space;

        public SpacerDecoration(Context context)
        {
            _space = DisplayHelper.DpsToPixels(context.Resources.DisplayMetrics, SpaceDps);
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            outRect.Set(0, parent.GetChildAdapterPosition(view) == 0 ? _space : 0, 0, _space);
        }
    }
}
