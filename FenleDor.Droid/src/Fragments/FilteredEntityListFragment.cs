/*
 * Base for entity list fragments that show a ViewPager of filter pages above the list. A subclass
 * supplies the pages and decides how a selected page index changes the filter. The pager is wired
 * when the view is created, and each page selection is passed on to SetCurrentFilter.
 */
using System.Collections.Generic;
using Android.Support.V4.View;
using Android.OS;
using Android.Views;
using FenleDor.Data;
using FenleDor.Droid.Common;
using FenleDor.Messaging;
using FenleDor.UI.ViewModels.Base;

namespace FenleDor.Droid.Fragments
{
    public abstract class FilteredEntityListFragment<TEntity, TViewModel> : EntityListFragment<TEntity, TViewModel>
        where TEntity : SubjectDependentEntity, new()
        where TViewModel : BaseEntitiesViewModel<TEntity>
    {
        private ViewPager _viewPager;

        public override int? MenuResourceId => Resource.Menu.MainMenu;

        public override int LayoutResourceId => Resource.Layout.EntityListFragment;

        protected FilteredEntityListFragment()
        { }

        protected FilteredEntityListFragment(TViewModel vm)
            : base(vm)
		{
		}

        protected abstract List<FilterPagerAdapter.FilterPage> FilterPages { get; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            this._viewPager = view.FindViewById<ViewPager>(Resource.Id.Pager);
            // FilterPages is read once, each time the view is created, so the pages are fixed for
            // the life of that view.
            this._viewPager.Adapter = new FilterPagerAdapter(this, FilterPages);
            this._viewPager.PageSelected += ViewPagerOnPageSelected;

            return view;
        }

        private void ViewPagerOnPageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            // Selections made before a view model exists, or with a negative position, are
            // ignored.
            if (this.ViewModel != null && e.Position > -1)
            {
                SetCurrentFilter(e.Position);
            }
        }

        protected abstract void SetCurrentFilter(int pageIndex);
    }
}
