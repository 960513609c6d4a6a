// Part of the Android.Views stand-in: one item of a Menu.
using Android.Content;
using Android.Graphics.Drawables;
using Java.Lang;

namespace Android.Views
{
    public sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        readonly Context _context;

        internal MenuItem(Context context, int groupId, int itemId, int order)
        {
            _context = context;
            GroupId = groupId;
            ItemId = itemId;
            Order = order;
        }

        public int ItemId { get; }

        public int GroupId { get; }

        public int Order { get; }

        public ICharSequence TitleFormatted { get; private set; }

        public Drawable Icon { get; private set; }

        public bool IsVisible { get; private set; } = true;

        public bool IsEnabled { get; private set; } = true;

        public View ActionView { get; private set; }

        public IMenuItem SetTitle(string title)
        {
            TitleFormatted = new Java.Lang.String(title);
            return this;
        }

        public IMenuItem SetTitle(int title) => SetTitle(_context.GetString(title));

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }

        public IMenuItem SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
            return this;
        }

        public IMenuItem SetIcon(Drawable icon)
        {
            Icon = icon;
            return this;
        }

        /// <summary>
        /// Loads the drawable at once; Android's item keeps the id and loads it when Icon is read.
        /// </summary>
        public IMenuItem SetIcon(int iconRes) => SetIcon(_context.Resources.GetDrawable(iconRes));

        public IMenuItem SetActionView(View view)
        {
            ActionView = view;
            return this;
        }
    }
}
