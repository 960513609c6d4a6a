// Part of the Android.Views stand-in: the menu an activity, toolbar or popup builds (Android's own MenuBuilder). Its owner
// (the activity whose options menu it is, or the popup) hears of an item the user picks: PerformIdentifierAction is the
// tap on a shown, enabled item.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Views
{
    public sealed class Menu : Java.Lang.Object, IMenu
    {
        readonly Context _context;
        readonly List<MenuItem> _items = new List<MenuItem>();

        public Menu(Context context)
        {
            _context = context;
        }

        public int Size() => _items.Count;

        public IMenuItem GetItem(int index) => _items[index];

        public IMenuItem FindItem(int id) => _items.FirstOrDefault(i => i.ItemId == id);

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(_context, groupId, itemId, order);
            item.SetTitle(title);
            _items.Add(item);
            _items.Sort((a, b) => a.Order.CompareTo(b.Order));
            return item;
        }

        public IMenuItem Add(int groupId, int itemId, int order, int titleRes) => Add(groupId, itemId, order, _context.GetString(titleRes));

        public IMenuItem Add(string title) => Add(0, 0, 0, title);

        public void RemoveItem(int id) => _items.RemoveAll(i => i.ItemId == id);

        public void Clear() => _items.Clear();

        internal Func<IMenuItem, bool> ItemSelected { get; set; }

        public bool PerformIdentifierAction(int id, MenuPerformFlags flags)
        {
            var item = FindItem(id);
            return item != null && item.IsVisible && item.IsEnabled && ItemSelected?.Invoke(item) == true;
        }
    }
}
