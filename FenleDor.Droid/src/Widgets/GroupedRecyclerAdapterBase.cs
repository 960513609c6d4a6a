using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lorletra.StickyHeadersRecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenleDor.UI.Data;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A recycler adapter whose rows fall into groups; each group gets a sticky header with the
    /// group's name in the group's colour.
    /// </summary>
    public abstract class GroupedRecyclerAdapterBase<TGrouping> : MvxRecyclerAdapter, IStickyRecyclerHeadersAdapter
        where TGrouping : IUIGrouping
    {
        protected GroupedRecyclerAdapterBase(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        /// <summary>
        /// The group of the row at the position.
        /// </summary>
        protected abstract TGrouping GetGrouping(int position);

        public long GetHeaderId(int position)
        {
            return GetGrouping(position).Id;
        }

        public virtual RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
        {
            return new HeaderViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.section_simple_text_header, parent, false));
        }

        public void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var grouping = GetGrouping(position);
            var header = (TextView)holder.ItemView;

            header.Text = grouping.Name;
            header.SetTextColor(new Color(grouping.Color.ToArgb()));
        }
    }
}
