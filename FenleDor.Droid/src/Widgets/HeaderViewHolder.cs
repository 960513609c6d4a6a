using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Holds the view of a group header in a grouped list.
    /// </summary>
    public class HeaderViewHolder : RecyclerView.ViewHolder
    {
        public HeaderViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
