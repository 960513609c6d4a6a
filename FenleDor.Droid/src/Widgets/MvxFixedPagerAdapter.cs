using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A pager with a set list of pages, each a layout bound to the screen's binding context; pages
    /// can be added or removed later. With a tab layout attached, each page also makes its tab.
    /// </summary>
    public class MvxFixedPagerAdapter : PagerAdapter
    {
        private readonly List<Page> _pages;
        private readonly Dictionary<View, Page> _pageOfView = new Dictionary<View, Page>();
        private TabLayout _tabLayout;

        public MvxFixedPagerAdapter(Context context, IMvxAndroidBindingContext bindingContext, params Page[] pages)
        {
            Context = context;
            BindingContext = bindingContext;
            _pages = new List<Page>(pages);
        }

        public Context Context { get; }

        public IMvxAndroidBindingContext BindingContext { get; }

        public IReadOnlyList<Page> Pages => _pages;

        public override int Count => _pages.Count;

        public void AddPage(Page page)
        {
            _pages.Add(page);
            OnPagesChanged();
        }

        public void RemovePage(Page page)
        {
            _pages.Remove(page);
            OnPagesChanged();
        }

        /// <summary>
        /// Gives every page a tab in the layout, now and whenever the pages change.
        /// </summary>
        public void AttachTabLayout(TabLayout tabLayout)
        {
            _tabLayout = tabLayout;
            UpdateTabs();
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var page = _pages[position];
            var view = page.InstantiateView(container, BindingContext);

            _pageOfView[view] = page;
            container.AddView(view);

            return view;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var view = (View)@object;

            container.RemoveView(view);
            _pageOfView.Remove(view);
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return view == @object;
        }

        /// <summary>
        /// A removed page's view is dropped; the others move to their page's new position.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object @object)
        {
            var position = _pageOfView.TryGetValue((View)@object, out var page) ? _pages.IndexOf(page) : -1;

            return position < 0 ? PositionNone : position;
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(Context.GetString(_pages[position].TitleResId));
        }

        private void OnPagesChanged()
        {
            NotifyDataSetChanged();
            UpdateTabs();
        }

        private void UpdateTabs()
        {
            if (_tabLayout == null) return;

            _tabLayout.RemoveAllTabs();

            foreach (var page in _pages)
            {
                _tabLayout.AddTab(page.InstantiateTab(_tabLayout, BindingContext));
            }
        }

        /// <summary>
        /// A page: its title and its layout, inflated with bindings when the pager shows it.
        /// </summary>
        public class Page
        {
            public Page(Context context, int titleResId, int layoutResId)
            {
                Context = context;
                TitleResId = titleResId;
                LayoutResId = layoutResId;
            }

            public Context Context { get; }

            public int TitleResId { get; }

            public int LayoutResId { get; }

            public virtual View InstantiateView(ViewGroup container, IMvxAndroidBindingContext bindingContext)
            {
                return bindingContext.BindingInflate(LayoutResId, container, false);
            }

            public virtual TabLayout.Tab InstantiateTab(TabLayout tabLayout, IMvxAndroidBindingContext bindingContext)
            {
                return tabLayout.NewTab().SetText(TitleResId);
            }
        }
    }
}
