/*
 * Builds each row of a bound list as a ListItemView, so a row whose template root is a card
 * stretches edge to edge.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Views;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// An adapter whose rows are full-width cards (<see cref="ListItemView"/>).
    /// </summary>
    public class FullWidthCardAdapter : MvxAdapterWithChangedEvent
    {
        public FullWidthCardAdapter(Context context) : base(context)
        {
        }

        /// <summary>
        /// Called for each row. It passes the row's item and template id on unchanged.
        /// </summary>
        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            return new ListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }
    }
}
