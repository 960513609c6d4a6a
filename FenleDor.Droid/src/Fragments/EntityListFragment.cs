/*
 * Serves as the shared base for list screens of subject-dependent entities, with the adapter and
 * filter dialog left to subclasses. OnCreateView looks up the activity toolbar and the FAB, then
 * attaches the subclass adapter to a recycler view, along with sticky headers when the adapter
 * supports them and a divider. OnSetActionBar replaces the action bar title with a custom view
 * bound to the view model, and tapping that view opens the filter dialog under a fixed tag.
 * SetColor applies the view model's colour to the toolbar, status bar and FAB, and it runs on view
 * model set, on resume and whenever Color changes. It does nothing until OnCreateView has found
 * the toolbar. The search menu item forwards queries to the view model, hides the add action and
 * the FAB while expanded, and clears the query on collapse.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.FloatingActionButton;
using Microsoft.Extensions.Logging;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Color.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.ViewModels;
using MvvmCross.WeakSubscription;
using MvvmCross;
using FenleDor.Data;
using FenleDor.Data.Filters;
using FenleDor.Droid.Common;
using FenleDor.Droid.Fragments.Dialogs;
using FenleDor.Droid.Platform;
using FenleDor.Droid.Views;
using FenleDor.Droid.Widgets;
using FenleDor.UI.Analytics;
using FenleDor.UI.Data;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Base;
using ActionBar = AndroidX.AppCompat.App.ActionBar;
using SearchView = AndroidX.AppCompat.Widget.SearchView;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace FenleDor.Droid.Fragments
{
#pragma warning disable CS0618 // Type or member is obsolete
    public abstract class EntityListFragment<TEntity, TViewModel> : BaseFragment<TViewModel>
        where TEntity : SubjectDependentEntity, new()
        where TViewModel : BaseEntitiesViewModel<TEntity>
    {
        /// <summary>
        /// Shared between showing the dialog and finding it again in OnResume, so both must use
        /// this tag.
        /// </summary>
        private const string FilterFragmentTag = "filter";

        /// <summary>
        /// Resolved from the theme's colorPrimary attribute; with resolveRefs true, the TypedValue
        /// Data holds the final ARGB value.
        /// </summary>
        private Color _primaryColor;
        private Toolbar _toolbar;

        private View _titleBarView;
        private TextView _filterTextView;
        private FloatingActionButton _floatingActionButton;

        /// <summary>
        /// Each call should return a new dialog, because the title bar click shows whatever is
        /// returned here.
        /// </summary>
        protected abstract EntityListFilterDialogFragment<TEntity> GetFilterDialogFragment();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var attrib = new TypedValue();
            this.Activity.Theme.ResolveAttribute(Resource.Attribute.colorPrimary, attrib, true);

            _primaryColor = new Color(attrib.Data);
        }

        protected abstract MvxRecyclerAdapter GetAdapter(IMvxAndroidBindingContext bindingContext);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            _toolbar = Activity.FindViewById<Toolbar>(Resource.Id.toolbar);
            _filterTextView = view.FindViewById<TextView>(Resource.Id.text_filter);
            _floatingActionButton = view.FindViewById<FloatingActionButton>(Resource.Id.fab);

            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.recyclerview);
            // FABLinearLayoutManager is used as the list's layout manager.
            recyclerView.SetLayoutManager(new FABLinearLayoutManager(Activity, null));

            var adapter = GetAdapter((IMvxAndroidBindingContext) this.BindingContext);

            recyclerView.Adapter = adapter;

            adapter.OnItemClick += this.AdapterOnItemClick;

            // Sticky headers are optional; adapters that do not implement the header interface get
            // only the divider decoration.
            var stickyHeaderAdapter = adapter as Lorletra.StickyHeadersRecyclerView.IStickyRecyclerHeadersAdapter;

            if (stickyHeaderAdapter != null)
            {
                var headersDecor = new Lorletra.StickyHeadersRecyclerView.StickyRecyclerHeadersDecoration(stickyHeaderAdapter);

                recyclerView.AddItemDecoration(headersDecor);

                // Cached header views go stale when the data changes, so both the decoration's
                // cache and the recycler's decorations are invalidated on every data set change.
                adapter.DataSetChanged += (s, e) =>
                {
                    headersDecor.InvalidateHeaders();
                    recyclerView.InvalidateItemDecorations();
                };
            }

            recyclerView.AddItemDecoration(new DividerDecoration(Activity));

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            var vm = this.ViewModel;

            if (vm != null)
            {
                this.SetColor();

                // Ensure that the dialog fragment reflects the view model state
                if (this.Activity.SupportFragmentManager.FindFragmentByTag(FilterFragmentTag) is EntityListFilterDialogFragment<TEntity> dialog)
                {
                    dialog.ViewModel = this.ViewModel;
                }
            }
        }

        private void AdapterOnItemClick(object sender, EventArgs e)
        {
            // The custom title view is hidden before navigating to the entity; _titleBarView is
            // assigned in OnSetActionBar.
            _titleBarView.Visibility = ViewStates.Gone;

            // The adapter raises the click with the view holder as sender; its DataContext is the
            // entity row and its ItemView is passed on to the navigation service.
            var vh = (MvxRecyclerViewHolder) sender;
            Mvx.IoCProvider.Resolve<IDroidNavigationService>().ViewEntity((SubjectDependentEntity) vh.DataContext, vh.ItemView);
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Re-colours whenever the view model's Color property changes, in addition to the
            // immediate call below.
            this.ViewModelListener.Listen(nameof(BaseEntitiesViewModel<TEntity>.Color), this.SetColor);

            this.SetColor();
        }

        private void SetColor()
        {
            // Skips work when the managed peer is in limbo, or when the toolbar or activity are
            // missing, for example if this runs before OnCreateView.
            if (MonoDroidHelper.IsInMonoLimbo(this) || _toolbar == null || Activity == null)
            {
                return;
            }
            
            // A null view model colour falls back to the app's colorPrimary resource.
            var colorPrimary = (this.ViewModel.Color?.ToNativeColor() ?? ContextCompatEx.GetColor(Context, Resource.Color.colorPrimary));
            var palette = new MaterialPalette(colorPrimary);

            _toolbar.SetBackgroundColor(colorPrimary);

            if (OS.HasLollipops)
            {
                ((CoreView) Activity).StatusBarColor = colorPrimary;
            }

            if (OS.HasLollipops)
            {
                _floatingActionButton.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(colorPrimary);
            }
            else
            {
                // Before Lollipop, the tint is a two-state list. Android picks the first entry
                // whose states match, so the pressed entry with the lighter palette colour must
                // come before the empty state array, which matches every other state and gives the
                // plain primary colour.
                ViewCompat.SetBackgroundTintList(_floatingActionButton, new ColorStateList(
                    new[]
                    {
                        new[] {global::Android.Resource.Attribute.StatePressed},
                        new int[0],
                    },
                    new[]
                    {
                        (int) palette.PrimaryColorLight,
                        (int)colorPrimary
                    }));
            }
        }

        protected override void OnSetActionBar(ActionBar ab)
        {
            base.OnSetActionBar(ab);

            ab.SetDisplayShowTitleEnabled(false);

            // The inflated view replaces the default title, which is switched off above so the two
            // are not shown together.
            _titleBarView = this.LayoutInflater.Inflate(Resource.Layout.list_titlebar, null);
            var scheduleView = _titleBarView.FindViewById<TextView>(Resource.Id.text_title);
            var titleView = _titleBarView.FindViewById<TextView>(Resource.Id.text_subTitle);
            _titleBarView.Click += this.ActionBarTitleOnClick;

            var set = this.CreateBindingSet<EntityListFragment<TEntity, TViewModel>, TViewModel>();

            // The view found as text_subTitle shows Title, and the one found as text_title shows
            // SelectedScheduleText.
            set.Bind(titleView).For(v => v.Text).To(vm => vm.Title);

            set.Bind(scheduleView).For(v => v.Text).To(vm => vm.SelectedScheduleText);

            // The schedule line's visibility is driven by the same text through the "Visibility"
            // converter.
            set.Bind(scheduleView).For(v => v.Visibility).To(vm => vm.SelectedScheduleText)
                .WithConversion("Visibility");

            // Bindings take effect only once Apply runs; this must happen before the view is
            // handed to the action bar.
            set.Apply();

            ab.SetCustomView(_titleBarView,
                new ActionBar.LayoutParams(ActionBar.LayoutParams.MatchParent, ActionBar.LayoutParams.MatchParent));
            ab.SetDisplayShowCustomEnabled(true);
        }

        private void ActionBarTitleOnClick(object sender, EventArgs e)
        {
            this.GetFilterDialogFragment().Show(Activity.SupportFragmentManager, FilterFragmentTag);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // Without a view model there is nothing to forward queries to, so the search view is
            // left unwired.
            if (this.ViewModel == null) return;

            var searchItem = menu.FindItem(Resource.Id.action_search);

            if (searchItem == null) return;

            var searchView = MenuItemCompat.GetActionView(searchItem).JavaCast<SearchView>();

            searchView.QueryTextChange += async (s, e) =>
            {
                // Marking the event handled stops the default query-change handling; the current
                // query is then passed to ProcessQueryText.
                e.Handled = true;

                await this.ViewModel.ProcessQueryText(searchView.Query);
            };

            // Handle the collapse/expand events so that the view can be restored to its original state
            MenuItemCompat.SetOnActionExpandListener(searchItem,
                new SearchViewExpandListener(this, menu, this.ViewModel));

            try
            {
                // Another really ugly hack to get the editor the correct coloring :(
                var view = searchView.FindViewById<SearchView.SearchAutoComplete>(Resource.Id.search_src_text);
                
                view.LongClickable = false;

                // Reflection sets TextView's private cursor drawable field to a custom drawable
                // resource so the cursor matches the toolbar; any failure is swallowed so the menu
                // still finishes building.
                var field = Java.Lang.Class.FromType(typeof (TextView)).GetDeclaredField("mCursorDrawableRes");

                field.Accessible = true;

                field.Set(view, Resource.Drawable.search_cursor);
            }
            catch
            {
                // ignored
            }

            // The subclass hook runs last, after the base listeners and the cursor colouring are
            // in place.
            this.OnPrepareSearchView(searchView);
        }

        protected virtual void OnPrepareSearchView(SearchView view)
        {
        }

        private class SearchViewExpandListener
            : Java.Lang.Object, MenuItemCompat.IOnActionExpandListener
        {
            private readonly AndroidX.Fragment.App.Fragment _fragment;
            private readonly IMenu _menu;
            private readonly ISearchable _viewModel;

            private readonly global::Android.Animation.ITimeInterpolator _interpolator =
                new global::Android.Views.Animations.AccelerateDecelerateInterpolator();

            public SearchViewExpandListener(AndroidX.Fragment.App.Fragment fragment, IMenu menu, ISearchable viewModel)
            {
                _fragment = fragment;
                _menu = menu;
                _viewModel = viewModel;
            }

            /// <summary>
            /// Returning true from either callback lets the collapse or expand go ahead.
            /// </summary>
            public bool OnMenuItemActionCollapse(IMenuItem item)
            {
                _menu.FindItem(Resource.Id.action_add).SetVisible(true);
                this.ToggleFAB(true);

                // Clearing the query on collapse brings the list back to its unfiltered state.
                _viewModel.ClearQuery();

                return true;
            }

            public bool OnMenuItemActionExpand(IMenuItem item)
            {
                _menu.FindItem(Resource.Id.action_add).SetVisible(false);
                this.ToggleFAB(false);

                return true;
            }

            private void ToggleFAB(bool visible)
            {
                var fab = _fragment.View.FindViewById<FloatingActionButton>(Resource.Id.fab);

                if (fab == null) return;

                // Hiding slides the FAB down by its height plus its bottom margin, so a height of
                // 168 px with a 48 px margin gives a translation of 216 px, moving it fully below
                // its resting edge.
                var translation = visible ? 0 : fab.Height + ((fab.LayoutParameters as ViewGroup.MarginLayoutParams)?.BottomMargin ?? 0);

                // The FAB is animated rather than hidden, and it returns to 0 when search
                // collapses.
                fab.Animate().SetInterpolator(_interpolator).SetDuration(200).TranslationY(translation);
            }
        }

        public override void OnActionModeStarted(ActionMode mode)
        {
            base.OnActionModeStarted(mode);

            // While a non-blank query is active, any action mode is ended as soon as it starts,
            // and a debug message is logged.
            if (!string.IsNullOrWhiteSpace(ViewModel?.QueryText))
            {
                mode.Finish();
                Mvx.IoCProvider.Resolve<ILoggerProvider>().CreateLogger(nameof(EntityListFragment<TEntity, TViewModel>))
                    .LogDebug("ActionMode force finish on start to prevent search view overlay.");
            }
        }
    }
}
