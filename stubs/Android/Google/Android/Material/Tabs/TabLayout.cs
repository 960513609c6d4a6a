// Stands in for Google.Android.Material.Tabs.TabLayout (Xamarin.Google.Android.Material): a row of tabs; set up with
// a ViewPager it has one tab per page (titled by the adapter), and selecting a tab or a page selects the other.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;

namespace Google.Android.Material.Tabs
{
    public class TabLayout : HorizontalScrollView
    {
        readonly List<Tab> _tabs = new List<Tab>();
        ViewPager _viewPager;

        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected TabLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int SelectedTabPosition { get; private set; } = -1;

        public Tab NewTab() => new Tab(this);

        public void AddTab(Tab tab)
        {
            tab.Position = _tabs.Count;
            _tabs.Add(tab);
            if (SelectedTabPosition < 0)
                SelectedTabPosition = 0;
        }

        public void RemoveAllTabs()
        {
            _tabs.Clear();
            SelectedTabPosition = -1;
        }

        /// <summary>
        /// Tabs are built here only once; the real TabLayout watches the adapter and rebuilds its
        /// tabs when the data changes.
        /// </summary>
        public void SetupWithViewPager(ViewPager viewPager)
        {
            _viewPager = viewPager;
            viewPager.PageSelected += (s, e) => SelectedTabPosition = e.Position;
            RemoveAllTabs();
            for (var i = 0; viewPager.Adapter != null && i < viewPager.Adapter.Count; i++)
                AddTab(NewTab().SetText(viewPager.Adapter.GetPageTitleFormatted(i)?.ToString()));
            SelectedTabPosition = _tabs.Count == 0 ? -1 : viewPager.CurrentItem;
        }

        public void SelectTab(Tab tab)
        {
            // No tab selection listeners exist here, whereas the real TabLayout notifies them on
            // select and reselect.
            SelectedTabPosition = tab.Position;
            if (_viewPager != null)
                _viewPager.CurrentItem = tab.Position;
        }

        public class Tab : Java.Lang.Object
        {
            readonly TabLayout _parent;

            internal Tab(TabLayout parent)
            {
                _parent = parent;
            }

            public int Position { get; internal set; } = -1;

            public string Text { get; private set; }

            public View CustomView { get; private set; }

            public bool IsSelected => _parent.SelectedTabPosition == Position;

            public Tab SetText(string text)
            {
                Text = text;
                return this;
            }

            public Tab SetText(int resId) => SetText(_parent.Context.GetString(resId));

            public Tab SetCustomView(View view)
            {
                CustomView = view;
                return this;
            }

            public Tab SetCustomView(int resId) => SetCustomView(LayoutInflater.From(_parent.Context).Inflate(resId, null));

            public void Select() => _parent.SelectTab(this);
        }
    }
}
