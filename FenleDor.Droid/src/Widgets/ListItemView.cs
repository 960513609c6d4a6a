using Android.Content;
using Android.Views;
using AndroidX.CardView.Widget;
using MvvmCross.Platforms.Android.Binding.Views;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A list row whose card spans the full width: the padding a card keeps for its shadow is
    /// cancelled by negative margins of the same size.
    /// </summary>
    public class ListItemView : MvxListItemView
    {
        public ListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {
            if (Content is CardView card && card.LayoutParameters is ViewGroup.MarginLayoutParams layoutParams)
            {
                layoutParams.SetMargins(-card.PaddingLeft, -card.PaddingTop, -card.PaddingRight, -card.PaddingBottom);
            }
        }
    }
}
