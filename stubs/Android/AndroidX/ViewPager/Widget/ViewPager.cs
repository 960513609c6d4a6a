// Stands in for AndroidX.ViewPager.Widget.ViewPager (Xamarin.AndroidX.ViewPager): shows its adapter's pages; the
// pages around the current one (OffscreenPageLimit on each side) are instantiated into it, the others destroyed,
// once it is attached to a window (as Android builds them on the first layout) and then whenever the adapter, the
// data or the current item changes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    public class ViewPager : ViewGroup
    {
        public const int ScrollStateIdle = 0;

        readonly Dictionary<int, Java.Lang.Object> _items = new Dictionary<int, Java.Lang.Object>();
        PagerAdapter _adapter;
        int _currentItem;
        int _offscreenPageLimit = 1;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                DestroyAll();
                if (_adapter != null)
                    _adapter.Changed -= OnAdapterChanged;
                _adapter = value;
                _currentItem = 0;
                if (_adapter != null)
                    _adapter.Changed += OnAdapterChanged;
                Populate();
            }
        }

        public int OffscreenPageLimit
        {
            get => _offscreenPageLimit;
            set
            {
                _offscreenPageLimit = Math.Max(1, value);
                Populate();
            }
        }

        public int CurrentItem
        {
            get => _currentItem;
            set => SetCurrentItem(value, true);
        }

        /// <summary>
        /// smoothScroll is ignored here, and only the idle scroll state is reported; a real smooth
        /// scroll reports settling before idle.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (_adapter == null || _adapter.Count == 0)
                return;
            item = Math.Max(0, Math.Min(_adapter.Count - 1, item));
            var changed = item != _currentItem;
            _currentItem = item;
            Populate();
            if (changed)
            {
                PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
                PageScrollStateChanged?.Invoke(this, new PageScrollStateChangedEventArgs(ScrollStateIdle));
            }
        }

        void OnAdapterChanged(object sender, EventArgs e)
        {
            foreach (var pair in _items.ToList())
            {
                // Only PositionNone is acted on here; a page whose adapter position moved stays
                // under its old key, while the real pager moves it to the new position.
                var position = _adapter.GetItemPosition(pair.Value);
                if (position == PagerAdapter.PositionNone)
                {
                    _items.Remove(pair.Key);
                    _adapter.DestroyItem(this, pair.Key, pair.Value);
                }
            }
            _currentItem = Math.Max(0, Math.Min(_currentItem, _adapter.Count - 1));
            Populate();
        }

        void DestroyAll()
        {
            foreach (var pair in _items.ToList())
                _adapter.DestroyItem(this, pair.Key, pair.Value);
            _items.Clear();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            Populate();
        }

        void Populate()
        {
            if (_adapter == null || !IsAttachedToWindow)
                return;
            int first = Math.Max(0, _currentItem - _offscreenPageLimit), last = Math.Min(_adapter.Count - 1, _currentItem + _offscreenPageLimit);
            foreach (var pair in _items.Where(p => p.Key < first || p.Key > last).ToList())
            {
                _items.Remove(pair.Key);
                _adapter.DestroyItem(this, pair.Key, pair.Value);
            }
            for (var position = first; position <= last; position++)
                if (!_items.ContainsKey(position))
                    _items[position] = _adapter.InstantiateItem(this, position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        public class PageScrollStateChangedEventArgs : EventArgs
        {
            public PageScrollStateChangedEventArgs(int state)
            {
                State = state;
            }

            public int State { get; }
        }
    }
}
