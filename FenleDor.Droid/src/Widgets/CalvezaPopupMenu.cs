using Android.Content;
using Android.Views;
using AndroidX.AppCompat.Widget;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A popup menu in the app's overflow-menu style, centred vertically on the view it belongs to.
    /// </summary>
    public class CalvezaPopupMenu : PopupMenu
    {
        public CalvezaPopupMenu(Context context, View anchor)
            : base(context, anchor, (int)GravityFlags.CenterVertical, Resource.Attribute.actionOverflowMenuStyle, Resource.Style.Widget_FenleDor_PopupMenu_Overflow)
        {
        }
    }
}
