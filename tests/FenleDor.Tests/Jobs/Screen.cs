using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    /// <summary>
    /// What a user does on the screen in front: finds a shown view (in the newest dialog, else the
    /// top activity) by its id or its text, taps it, types into it, reads the texts it shows, taps a
    /// list's row, an options-menu item or a popup's item. Each step waits until the view is
    /// there; afterwards the test waits (<see cref="JobHost.Until"/>) for what the app shows.
    /// </summary>
    public static class Screen
    {
        /// <summary>The roots of what is shown, front first: the dialogs, then the top activity.</summary>
        public static IEnumerable<View> Roots(this JobHost host) =>
            Dialog.Shown.AsEnumerable().Reverse().Select(d => d.Window.DecorView).Append(host.Top?.Window.DecorView).Where(v => v != null);

        public static T Find<T>(this JobHost host, int id) where T : View
        {
            T view = null;
            host.Until(() => (view = host.Roots().Select(r => r.FindViewById(id)).OfType<T>().FirstOrDefault(IsShown)) != null);
            return view;
        }

        /// <summary>The shown view (a button, say) whose text is <paramref name="text"/>.</summary>
        public static T Find<T>(this JobHost host, string text) where T : TextView
        {
            T view = null;
            host.Until(() => (view = host.Roots().SelectMany(Descendants).OfType<T>().FirstOrDefault(v => v.Text == text && IsShown(v))) != null);
            return view;
        }

        public static void Tap(this JobHost host, int id) => Tap(host.Find<View>(id));

        public static void Tap(this JobHost host, string text) => Tap(host.Find<TextView>(text));

        /// <summary>
        /// A tap on the view goes, as a touch does, to it or to its nearest ancestor that is
        /// clickable or handles clicks.
        /// </summary>
        public static void Tap(View view)
        {
            while (!view.HasOnClickListeners && !view.Clickable && view.Parent is View parent) view = parent;
            Assert.True(view.Enabled, "The view is disabled.");
            view.PerformClick();
        }

        public static void Type(this JobHost host, int id, string text) => host.Find<TextView>(id).Text = text;

        public static string Text(this JobHost host, int id) => host.Find<TextView>(id).Text;

        /// <summary>The texts shown in the view and its descendants, in order.</summary>
        public static string[] Texts(this View view) => Descendants(view).Where(IsShown).OfType<TextView>().Select(v => v.Text).Where(t => !string.IsNullOrEmpty(t)).ToArray();

        /// <summary>What the top activity's action bar shows: its title and its custom view's texts.</summary>
        public static string[] TitleBar(this JobHost host)
        {
            var bar = ((AndroidX.AppCompat.App.AppCompatActivity)host.Top).SupportActionBar;
            return (bar.DisplayShowCustomEnabled ? bar.CustomView.Texts() : new string[0]).Prepend(bar.DisplayShowTitleEnabled ? bar.Title : null).Where(t => !string.IsNullOrEmpty(t)).ToArray();
        }

        /// <summary>The row views of the shown list <paramref name="id"/>.</summary>
        public static View[] Rows(this JobHost host, int id)
        {
            var list = host.Find<ViewGroup>(id);
            return list.Children().Where(IsShown).ToArray();
        }

        /// <summary>The texts of each row of a list, a row's texts joined by spaces.</summary>
        public static string[] RowTexts(this ViewGroup list) => list.Children().Where(IsShown).Select(r => string.Join(" ", r.Texts())).ToArray();

        public static View[] Children(this ViewGroup group) => Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt).ToArray();

        /// <summary>
        /// The group headers of a list, as its sticky-headers decoration draws them: one above
        /// each row whose header id differs from the row's before.
        /// </summary>
        public static string[] Headers(this RecyclerView list)
        {
            var adapter = (Lorletra.StickyHeadersRecyclerView.IStickyRecyclerHeadersAdapter)list.GetAdapter();
            return Enumerable.Range(0, list.ChildCount).Where(i => i == 0 || adapter.GetHeaderId(i) != adapter.GetHeaderId(i - 1)).Select(i =>
            {
                var holder = adapter.OnCreateHeaderViewHolder(list);
                adapter.OnBindHeaderViewHolder(holder, i);
                return ((TextView)holder.ItemView).Text;
            }).ToArray();
        }

        /// <summary>Taps the row of list <paramref name="id"/> that shows <paramref name="text"/>.</summary>
        public static void TapRow(this JobHost host, int id, string text)
        {
            View row = null;
            host.Until(() => (row = host.Rows(id).FirstOrDefault(r => r.Texts().Contains(text))) != null);

            var list = (ViewGroup)row.Parent;
            if (list is AdapterView adapterView)
            {
                var position = list.IndexOfChild(row);
                adapterView.PerformItemClick(row, position, adapterView.GetItemIdAtPosition(position));
            }
            else
            {
                Tap(row);
            }
        }

        /// <summary>
        /// Picks the row that shows <paramref name="text"/> from the screen's dropdown: Android's
        /// popup lists a row from the spinner's adapter for each item, and a tap selects its item.
        /// </summary>
        public static void Pick(this JobHost host, string text)
        {
            var spinner = host.Roots().SelectMany(Descendants).OfType<Spinner>().Single(IsShown);
            var position = -1;
            host.Until(() => (position = Enumerable.Range(0, spinner.Count).FirstOrDefault(i => spinner.Adapter.GetView(i, null, spinner).Texts().Contains(text), -1)) >= 0);
            spinner.SetSelection(position);
        }

        /// <summary>Taps the options-menu item <paramref name="itemId"/> of the top activity.</summary>
        public static void TapMenu(this JobHost host, int itemId)
        {
            host.Until(() => host.Top.Menu?.FindItem(itemId)?.IsVisible == true);
            Assert.True(host.Top.Menu.PerformIdentifierAction(itemId, MenuPerformFlags.None), "Nothing handled the menu item.");
        }

        /// <summary>Taps the item titled <paramref name="title"/> of the popup menu in front.</summary>
        public static void TapPopup(this JobHost host, string title)
        {
            IMenuItem item = null;
            host.Until(() => (item = Items(PopupMenu.Shown.LastOrDefault()?.Menu).FirstOrDefault(i => i.TitleFormatted?.ToString() == title && i.IsVisible)) != null);
            PopupMenu.Shown.Last().PerformItemClick(item);
        }

        private static IEnumerable<IMenuItem> Items(IMenu menu) => menu == null ? Enumerable.Empty<IMenuItem>() : Enumerable.Range(0, menu.Size()).Select(menu.GetItem);

        /// <summary>The view and all the views in it.</summary>
        public static IEnumerable<View> Descendants(this View view)
        {
            var children = view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt) : Enumerable.Empty<View>();
            return children.SelectMany(Descendants).Prepend(view);
        }

        /// <summary>Visible, and in a visible parent (nothing is measured, so nothing is off screen).</summary>
        private static bool IsShown(View view) => view.Visibility == ViewStates.Visible && (!(view.Parent is View parent) || IsShown(parent));
    }
}
