using Android.Content;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.FloatingActionButton;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A vertical list layout that hides the add button while the list scrolls down and shows it
    /// again when it scrolls back up.
    /// </summary>
    public class FABLinearLayoutManager : LinearLayoutManager
    {
        private readonly FloatingActionButton _floatingActionButton;

        public FABLinearLayoutManager(Context context, FloatingActionButton floatingActionButton = null) : base(context)
        {
            _floatingActionButton = floatingActionButton;
        }

        public override int ScrollVerticallyBy(int dy, RecyclerView.Recycler recycler, RecyclerView.State state)
        {
            var scrolled = base.ScrollVerticallyBy(dy, recycler, state);

            if (scrolled > 0)
            {
                _floatingActionButton?.Hide();
            }
            else if (scrolled < 0)
            {
                _floatingActionButton?.Show();
            }

            return scrolled;
        }
    }
}
