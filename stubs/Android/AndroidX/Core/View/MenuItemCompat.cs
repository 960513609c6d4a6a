// Stands in for AndroidX.Core.View.MenuItemCompat (Xamarin.AndroidX.Core): a menu item's action view and the
// listener told when it expands or collapses.
using System.Runtime.CompilerServices;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Core.View
{
    public class MenuItemCompat : Java.Lang.Object
    {
        static readonly ConditionalWeakTable<IMenuItem, IOnActionExpandListener> _listeners = new ConditionalWeakTable<IMenuItem, IOnActionExpandListener>();

        public static Android.Views.View GetActionView(IMenuItem item) => item.ActionView;

        public static IMenuItem SetOnActionExpandListener(IMenuItem item, IOnActionExpandListener listener)
        {
            _listeners.AddOrUpdate(item, listener);
            return item;
        }

        /// <summary>The user opens (true) or closes the item's action view.</summary>
        public static bool SetExpanded(IMenuItem item, bool expanded) =>
            !_listeners.TryGetValue(item, out var listener) || (expanded ? listener.OnMenuItemActionExpand(item) : listener.OnMenuItemActionCollapse(item));

        public interface IOnActionExpandListener : IJavaObject
        {
            bool OnMenuItemActionCollapse(IMenuItem item);

            bool OnMenuItemActionExpand(IMenuItem item);
        }
    }
}
