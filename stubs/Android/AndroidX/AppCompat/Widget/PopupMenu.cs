// Stands in for AndroidX.AppCompat.Widget.PopupMenu (Xamarin.AndroidX.AppCompat): a menu shown by a view; PopupMenu.Shown
// lists the popups now showing, and a tap on an item of a shown popup (Menu.PerformIdentifierAction, or PerformItemClick)
// raises MenuItemClick with that item.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace AndroidX.AppCompat.Widget
{
    public class PopupMenu : Java.Lang.Object
    {
        public PopupMenu(Context context, View anchor)
        {
            Anchor = anchor;
            var menu = new Menu(context);
            menu.ItemSelected = item => IsShowing && PerformItemClick(item);
            Menu = menu;
            MenuInflater = new MenuInflater(context);
        }

        public static List<PopupMenu> Shown { get; } = new List<PopupMenu>();

        public PopupMenu(Context context, View anchor, int gravity) : this(context, anchor)
        {
            Gravity = (GravityFlags)gravity;
        }

        /// <summary>
        /// The style attribute and resource are ignored here; the real popup styles itself from
        /// them.
        /// </summary>
        public PopupMenu(Context context, View anchor, int gravity, int popupStyleAttr, int popupStyleRes) : this(context, anchor, gravity)
        {
        }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public event EventHandler<DismissEventArgs> DismissEvent;

        public View Anchor { get; }

        public IMenu Menu { get; }

        public MenuInflater MenuInflater { get; }

        public GravityFlags Gravity { get; set; }

        public bool IsShowing { get; private set; }

        public virtual void Show()
        {
            if (!IsShowing)
                Shown.Add(this);
            IsShowing = true;
        }

        public virtual void Dismiss()
        {
            IsShowing = false;
            Shown.Remove(this);
            DismissEvent?.Invoke(this, new DismissEventArgs(this));
        }

        /// <summary>The user picks <paramref name="item"/>: MenuItemClick, then the menu closes.</summary>
        public bool PerformItemClick(IMenuItem item)
        {
            var args = new MenuItemClickEventArgs(true, item);
            MenuItemClick?.Invoke(this, args);
            Dismiss();
            return args.Handled;
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }

            public IMenuItem Item { get; }
        }

        public class DismissEventArgs : EventArgs
        {
            public DismissEventArgs(PopupMenu menu)
            {
                Menu = menu;
            }

            public PopupMenu Menu { get; }
        }
    }
}
