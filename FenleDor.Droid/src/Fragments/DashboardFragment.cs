/*
 * Builds the dashboard screen: a ViewPager with a tab strip holding a Today page, a Tasks page and
 * an optional Exams page, all created in OnCreateView and bound to the shared DashboardViewModel.
 * Each tab shows a glyph over a small pie chart whose data and center count are bound to one of
 * the view model's dials. SetExamsPageState adds or removes the Exams page when ShowExamsTab
 * changes, when the view model loads and when the view is created. It does nothing until the pager
 * adapter exists. The view model's UI update timer runs only between OnResume and OnPause.
 */
using System;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using AndroidX.Fragment.App;
using Java.Lang;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using FenleDor.Data;
using FenleDor.Droid.Common;
using Lorletra.StickyHeadersRecyclerView;
using FenleDor.Droid.Platform;
using FenleDor.Droid.Widgets;
using FenleDor.Data.UI;
using FenleDor.UI;
using FenleDor.UI.ViewModels;
using FenleDor.UI.Data;
using AndroidX.Collection;
using MikePhil.Charting.Charts;
using MikePhil.Charting.Data;
using MikePhil.Charting.Utils;
using FenleDor.Globalization;
using FenleDor.Scheduling;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenleDor.UI.Models;
using Color = Android.Graphics.Color;
using Fragment = AndroidX.Fragment.App.Fragment;
using TabLayout = Google.Android.Material.Tabs.TabLayout;
using Debug = System.Diagnostics.Debug;

namespace FenleDor.Droid.Fragments
{
    [Android.Runtime.Preserve(AllMembers = true)]
    [Android.Runtime.Register("fenledor.droid.fragments.DashboardFragment")]
    public class DashboardFragment : BaseFragment<DashboardViewModel>
    {
        public override int LayoutResourceId => Resource.Layout.layout_dashboard;
        
        /// <summary>
        /// Created in OnCreateView. Before that it is null, which SetExamsPageState treats as
        /// nothing to update yet.
        /// </summary>
        private MvxFixedPagerAdapter _pagerAdapter;

        public override void OnResume()
        {
            base.OnResume();

            // The timer is stopped again in OnPause, so it only runs while the fragment is
            // resumed. The null check covers a view model that has not been set yet.
            ViewModel?.StartUIUpdateTimer();
        }

        public override void OnPause()
        {
            base.OnPause();

            ViewModel?.StopUIUpdateTimer();
        }

        protected override void OnSetActionBar(ActionBar ab)
        {
            ab.SetTitle(Resource.String.Title_Dashboard);
        }

        protected override void ViewModelOnLoaded()
        {
            base.ViewModelOnLoaded();

            SetExamsPageState();
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Re-evaluates the Exams page whenever ShowExamsTab changes. The direct call below
            // covers the value already present when the view model is set.
            ViewModelListener.Listen(nameof(DashboardViewModel.ShowExamsTab), SetExamsPageState);

            SetExamsPageState();
        }

        /// <summary>
        /// Keeps the pager's ExamsPage in line with ShowExamsTab. It adds a page only when none
        /// exists, so repeated calls with the same value change nothing.
        /// </summary>
        private void SetExamsPageState()
        {
            var adapter = _pagerAdapter;

            if (adapter == null)
            {
                return;
            }

            // A missing view model or a null flag counts as shown: null != false is true, so only
            // an explicit false hides the tab.
            var showExamsTab = ViewModel?.ShowExamsTab != false;
            var existingExamsTabPage = adapter.Pages.OfType<ExamsPage>().FirstOrDefault();

            if (showExamsTab && existingExamsTabPage == null)
            {
                adapter.AddPage(new ExamsPage(this));
            }
            else if (!showExamsTab && existingExamsTabPage != null)
            {
                adapter.RemovePage(existingExamsTabPage);
            }
        }

        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState
        )
        {
            var view = base.OnCreateView(
                inflater,
                container,
                savedInstanceState
            );

            var viewPager = view.FindViewById<ViewPager>(Resource.Id.viewpager);
            var tabLayout = view.FindViewById<TabLayout>(Resource.Id.tab_layout);

            // All three pages are created up front. SetExamsPageState below removes the Exams page
            // when the flag is already false.
            _pagerAdapter = new MvxFixedPagerAdapter(
                Context,
                (IMvxAndroidBindingContext)BindingContext,
                new TodayPage(this),
                new TasksPage(this),
                new ExamsPage(this)
            );

            // With at most three pages, a limit of 2 keeps every page instantiated whichever tab
            // is selected.
            viewPager.OffscreenPageLimit = 2;
            viewPager.Adapter = _pagerAdapter;
            tabLayout.SetupWithViewPager(viewPager, _pagerAdapter);
            
            var fab = view.FindViewById<Google.Android.Material.FloatingActionButton.FloatingActionButton>(Resource.Id.FAB);

            // The add icon is loaded through AppCompatDrawableManager and centered rather than
            // scaled to fill the button.
            fab.SetImageDrawable(AppCompatDrawableManager.Get().GetDrawable(Context, Resource.Drawable.ic_add_anim));
            fab.SetScaleType(Android.Widget.ImageView.ScaleType.Center);

            // Must run after _pagerAdapter is assigned. Calls from OnViewModelSet that come
            // earlier return without doing anything.
            SetExamsPageState();
            
            return view;
        }

        /// <summary>
        /// Shared by the tab icons and the Today page dials. A 90 percent hole leaves a thin ring,
        /// and touch, legend, description and no-data text are switched off, so only the ring and
        /// the center text show.
        /// </summary>
        private static void ApplyChartStyles(PieChart chart)
        {
            chart.HoleRadius = 90f;
            chart.TransparentCircleRadius = 0f;
            chart.SetHoleColor(Color.Transparent);

            chart.SetTouchEnabled(false);

            chart.Legend.Enabled = false;
            chart.SetCenterTextColor(ContextCompat.GetColor(chart.Context, Resource.Color.text_primary));
            chart.SetNoDataText(null);
            chart.Description = null;
        }

        /// <summary>
        /// Used for both the tab chart size and its negative margins in InstantiateTab.
        /// </summary>
        private const int PIE_CHART_PADDING = 18;

        /// <summary>
        /// Common tab building for the three pages: a glyph plus a pie chart as the tab's custom
        /// view. Subclasses call base.InstantiateTab first and then bind that chart, so they rely
        /// on CustomView being set here.
        /// </summary>
        private abstract class DashboardPageBase : MvxFixedPagerAdapter.Page
        {
            private readonly Glyph _tabIcon;

            protected DashboardFragment ParentFragment { get; }

            public DashboardPageBase(
                DashboardFragment parentFragment,
                Glyph tabIcon,
                int titleResId,
                int layoutResId
            ) : base(parentFragment.Context, titleResId, layoutResId)
            {
                ParentFragment = parentFragment;
                _tabIcon = tabIcon;
            }

            public override TabLayout.Tab InstantiateTab(TabLayout tabLayout, IMvxAndroidBindingContext bindingContext)
            {
                var tab = base.InstantiateTab(
                    tabLayout,
                    bindingContext
                );

                // We want to inflate the custom tab layout (which sets the
                // background, etc).
                // We can't simply pass the TabLayout as the parent which would
                // set the ViewPager as parent/container (and also mess with the
                // layout too).
                var view = bindingContext.BindingInflate(Resource.Layout.layout_dashboard_tab_chart, null);

                view.FindViewById<Icon>(Resource.Id.icon_tab_icon).Glyph = _tabIcon;

                var chart = view.FindViewById<PieChart>(Resource.Id.pie_chart_tab_icon);

                // 48 - 2 * 18 = 12, so the chart box is 12 dp converted to pixels. Negative
                // margins of the same constant on every side let the chart draw past that box.
                var tabSize = DisplayHelper.DpsToPixels(48 - (PIE_CHART_PADDING * 2));

                ((FrameLayout.LayoutParams)chart.LayoutParameters).Height = tabSize;
                ((FrameLayout.LayoutParams)chart.LayoutParameters).Width = tabSize;
                ((FrameLayout.LayoutParams)chart.LayoutParameters).SetMargins(-PIE_CHART_PADDING, -PIE_CHART_PADDING, -PIE_CHART_PADDING, -PIE_CHART_PADDING);

                ApplyChartStyles(chart);

                tab.SetCustomView(view);

                return tab;
            }
        }

        private class TodayPage : DashboardPageBase
        {
            public TodayPage(
                DashboardFragment parentFragment
            ) : base(
                parentFragment, 
                Glyph.Time,
                Resource.String.Title_Dashboard,
                Resource.Layout.layout_dashboard_today
            ) { }

            /// <summary>
            /// Upper bound in dp for each of the three next-day dials.
            /// </summary>
            private const float NEXT_DAY_DIAL_MAX_WIDTH = 90f;
            /// <summary>
            /// Gap in dp between neighbouring dials, used only in the description position check.
            /// </summary>
            private const float NEXT_DAY_DIAL_SPACING = 10f;

            /// <summary>
            /// Kept so that SetShouldFillViewport can update it when ShowTodayLonely changes.
            /// </summary>
            private ScrollView _scrollView;

            public override View InstantiateView(
                ViewGroup container,
                IMvxAndroidBindingContext bindingContext
            )
            {
                var view = base.InstantiateView(
                    container, 
                    bindingContext
                );

                _scrollView = view.FindViewById<ScrollView>(Resource.Id.scroll_view);

                // The listener keeps FillViewport in step with ShowTodayLonely, and the direct
                // call below sets the starting value.
                ParentFragment?.ViewModelListener?.Listen(nameof(DashboardViewModel.ShowTodayLonely), SetShouldFillViewport);

                SetShouldFillViewport();

                var agendaList = view.FindViewById<StaticListView>(Resource.Id.list_today);
                agendaList.OnItemClick += AgendaListOnItemClick;

                var todayChart = view.FindViewById<PieChart>(Resource.Id.todayChart);
                var taskChart = view.FindViewById<PieChart>(Resource.Id.taskChart);
                var examChart = view.FindViewById<PieChart>(Resource.Id.examChart);


                ApplyChartStyles(todayChart);
                ApplyChartStyles(taskChart);
                ApplyChartStyles(examChart);

                var nextDaysList = view.FindViewById<LinearLayout>(Resource.Id.nextDays);

                var nextDaysMetrics = DisplayHelper.GetDisplayMetrics();
                // Screen width in dp, minus 16 dp on each side of the row.
                var nextDaysScreenWidth = DisplayHelper.PixelsToDps(nextDaysMetrics.WidthPixels) - (16 * 2); // (dp) Margin of *nextDaysList = 16 pixels
                // Room per dial after two 10 dp gaps. For example, a 360 dp screen gives 328, then
                // (328 - 20) / 3, about 102.
                var nextDaysContainerWidth = (nextDaysScreenWidth - (10 * 2)) / 3; // (dp) margin between each Chart = 10 pixels
                // Capped at 90 dp, so on that 360 dp screen each dial is 90 dp wide.
                var nextDaysDialMaxWidth = System.Math.Min(NEXT_DAY_DIAL_MAX_WIDTH, nextDaysContainerWidth);

                var px = DisplayHelper.DpsToPixels(nextDaysDialMaxWidth);
                view.FindViewById(Resource.Id.nextDay0).LayoutParameters.Width = px;
                view.FindViewById(Resource.Id.nextDay1).LayoutParameters.Width = px;
                view.FindViewById(Resource.Id.nextDay2).LayoutParameters.Width = px;
                // The row height is set to the same pixel value as each dial's width.
                nextDaysList.LayoutParameters.Height = px;

                // Width left beside the three dials, plus both gaps: 328 - 270 + 20 = 78 dp on a
                // 360 dp screen, while a 411 dp screen gives 379 - 270 + 20 = 129.
                var descriptionPosition = nextDaysScreenWidth - (nextDaysDialMaxWidth * 3) + (NEXT_DAY_DIAL_SPACING * 2); // dp
                const int FONT_SIZE = 88;
                // Below 88 dp, as with 78 above, the row gets a 44 dp bottom margin. At 129 it
                // keeps whatever margin the layout gave it.
                if (descriptionPosition < FONT_SIZE)
                {
                    ((LinearLayout.LayoutParams)nextDaysList.LayoutParameters).BottomMargin = DisplayHelper.DpsToPixels((float)FONT_SIZE / 2);
                }

                return view;
            }

            private void SetShouldFillViewport()
            {
                // Fills the viewport when the view model is absent, since null falls back to true.
                _scrollView.FillViewport = ParentFragment.ViewModel?.ShowTodayLonely ?? true;
            }

            /// <summary>
            /// Passes the tapped view along with the entry to navigation. DataContext must be an
            /// AgendaEntry, or the cast throws.
            /// </summary>
            private void AgendaListOnItemClick(object sender, StaticListView.ItemClickEventArgs e)
            {
                var agendaEntry = (AgendaEntry)e.DataContext;

                Mvx.IoCProvider.Resolve<IDroidNavigationService>().ViewEntry(agendaEntry, e.View);
            }

            public override TabLayout.Tab InstantiateTab(TabLayout tabLayout, IMvxAndroidBindingContext bindingContext)
            {
                var tab = base.InstantiateTab(
                    tabLayout,
                    bindingContext
                );

                // The binding set belongs to the parent fragment, so x is the DashboardViewModel.
                // Apply below activates both bindings.
                var bindingSet = ParentFragment.CreateBindingSet<DashboardFragment, DashboardViewModel>();

                var chart = tab.CustomView.FindViewById<PieChart>(Resource.Id.pie_chart_tab_icon);

                // DialData is addressed by name and receives the whole TodayDial object.
                bindingSet.Bind(chart)
                    .For("DialData")
                    .To(x => x.TodayDial);

                // The center text shows TodayDial.Sum. If the path can't be resolved, for example
                // when TodayDial is null, it shows 0.
                bindingSet.Bind(chart)
                    .For(x => x.CenterText)
                    .To(x => x.TodayDial.Sum)
                    .WithFallback("0");

                bindingSet.Apply();

                return tab;
            }
        }

        private class TasksPage : DashboardPageBase
        {
            public TasksPage(
                DashboardFragment parentFragment
            ) : base(
                parentFragment, 
                Glyph.All,
                Resource.String.Title_Dashboard,
                Resource.Layout.layout_dashboard_tasks
            ) { }

            public override View InstantiateView(
                ViewGroup container,
                IMvxAndroidBindingContext bindingContext)
            {
                var view = base.InstantiateView(
                    container,
                    bindingContext
                );

                var recycler = view.FindViewById<MvxRecyclerView>(Resource.Id.fragment_dashboard_recycler);
                recycler.SetLayoutManager(new FABLinearLayoutManager(Context));

                // Group headers come from the view model through TasksRecyclerAdapter.GetGrouping.
                var adapter = new TasksRecyclerAdapter(bindingContext);
                adapter.OnItemClick += Adapter_OnItemClick;

                // Sticky headers are computed from the adapter's groupings, so they must be
                // refreshed whenever its data changes, which the handler below does.
                var headersDecor = new StickyRecyclerHeadersDecoration(adapter);

                recycler.AddItemDecoration(headersDecor);

                adapter.DataSetChanged += (s, e) =>
                {
                    // Posted so that header and decoration invalidation runs after the current
                    // data change has been handled, not in the middle of it.
                    recycler.Post(() =>
                    {
                        headersDecor.InvalidateHeaders();
                        recycler.InvalidateItemDecorations();
                    });
                };

                recycler.Adapter = adapter;
                recycler.AddItemDecoration(new SpacerDecoration(Context));

                return view;
            }

            private void Adapter_OnItemClick(object sender, EventArgs e)
            {
                // The sender is the clicked view holder, not the adapter. Its DataContext must be
                // a SubjectDependentEntity for the cast to succeed.
                var vh = (MvxRecyclerViewHolder)sender;
                Mvx.IoCProvider.Resolve<IDroidNavigationService>().ViewEntity(
                    (SubjectDependentEntity)vh.DataContext,
                    vh.ItemView
                );
            }

            public override TabLayout.Tab InstantiateTab(TabLayout tabLayout, IMvxAndroidBindingContext bindingContext)
            {
                var tab = base.InstantiateTab(
                    tabLayout,
                    bindingContext
                );

                var bindingSet = ParentFragment.CreateBindingSet<DashboardFragment, DashboardViewModel>();

                var chart = tab.CustomView.FindViewById<PieChart>(Resource.Id.pie_chart_tab_icon);

                // The tasks tab ring shows TasksDial, and its center text falls back to 0 as on
                // the Today tab.
                bindingSet.Bind(chart)
                    .For("DialData")
                    .To(x => x.TasksDial);

                bindingSet.Bind(chart)
                    .For(x => x.CenterText)
                    .To(x => x.TasksDial.Sum)
                    .WithFallback("0");

                bindingSet.Apply();

                return tab;
            }

            private class TasksRecyclerAdapter : GroupedTasksRecyclerAdapter
            {
                public TasksRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext) { }

                /// <summary>
                /// Groups are looked up by item position in the view model, so DataContext must be
                /// the DashboardViewModel.
                /// </summary>
                protected override TaskGrouping GetGrouping(int position)
                {
                    return ((DashboardViewModel)BindingContext.DataContext).GetTaskGrouping(position);
                }

                public override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
                {
                    // Inflated with the parent so it gets layout params, but not attached to it;
                    // the sticky header decoration manages header views itself.
                    var view = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.header_dashboard_recycler_group, parent, false);

                    return new HeaderViewHolder(view);
                }

                public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
                {
                    var vh = base.OnCreateViewHolder(parent, viewType);
                    // Each item view must be a CardView whose layout params are
                    // MvxRecyclerView.LayoutParams, or these casts throw.
                    var cardView = (AndroidX.CardView.Widget.CardView)vh.ItemView;

                    // The goal: add a tangible shadow beneath the card view - allowing context
                    //  to be very clear.
                    // To do so, we expand the parent (recycler) item view so that the card
                    //  can overflow, and we then require the padding on the CardView so that
                    //  the shadow isn't cut off.
                    //
                    // We then simply negate the padding set on the card view from the
                    //  layout params - consistent with the style of the cards overflowing
                    //  the parent.
                    // Its a little hacky, but the best solution found so far.
                    var cvlp = (MvxRecyclerView.LayoutParams)cardView.LayoutParameters;

                    cvlp.LeftMargin = -cardView.PaddingLeft;
                    cvlp.TopMargin = -cardView.PaddingTop;
                    cvlp.RightMargin = -cardView.PaddingRight;
                    cvlp.BottomMargin = -cardView.PaddingBottom;

                    return vh;
                }
            }
        }

        /// <summary>
        /// The optional third page. Instances are created in OnCreateView and by SetExamsPageState,
        /// which can also remove it.
        /// </summary>
        private class ExamsPage : DashboardPageBase
        {
            public ExamsPage(
                DashboardFragment parentFragment
            ) : base(
                parentFragment,
                Glyph.Exam,
                Resource.String.Title_Exams,
                Resource.Layout.layout_dashboard_exams
            ) { }

            public override View InstantiateView(
                ViewGroup container,
                IMvxAndroidBindingContext bindingContext)
            {
                var view = base.InstantiateView(
                    container,
                    bindingContext
                );

                var recycler = view.FindViewById<MvxRecyclerView>(Resource.Id.fragment_dashboard_recycler);
                recycler.SetLayoutManager(new FABLinearLayoutManager(Context));

                // Same recycler setup as TasksPage, but groups come from GetExamGrouping and the
                // items are ExamModel wrappers.
                var adapter = new ExamsRecyclerAdapter(bindingContext);
                adapter.OnItemClick += Adapter_OnItemClick;

                var headersDecor = new StickyRecyclerHeadersDecoration(adapter);

                recycler.AddItemDecoration(headersDecor);

                // As on the Tasks page, the header and decoration refresh is deferred with Post
                // after each data change.
                adapter.DataSetChanged += (s, e) =>
                {
                    recycler.Post(() =>
                    {
                        headersDecor.InvalidateHeaders();
                        recycler.InvalidateItemDecorations();
                    });
                };

                recycler.Adapter = adapter;
                recycler.AddItemDecoration(new SpacerDecoration(Context));

                return view;
            }

            private void Adapter_OnItemClick(object sender, EventArgs e)
            {
                // Items are ExamModel, so navigation receives their Base entity. The explicit type
                // argument selects ViewEntity<SubjectDependentEntity>.
                var vh = (MvxRecyclerViewHolder)sender;
                Mvx.IoCProvider.Resolve<IDroidNavigationService>().ViewEntity<SubjectDependentEntity>(
                    ((ExamModel)vh.DataContext).Base,
                    vh.ItemView
                );
            }

            public override TabLayout.Tab InstantiateTab(TabLayout tabLayout, IMvxAndroidBindingContext bindingContext)
            {
                var tab = base.InstantiateTab(
                    tabLayout,
                    bindingContext
                );

                var bindingSet = ParentFragment.CreateBindingSet<DashboardFragment, DashboardViewModel>();

                var chart = tab.CustomView.FindViewById<PieChart>(Resource.Id.pie_chart_tab_icon);

                // Same pattern as the other tabs, fed from ExamsDial and showing 0 when the sum
                // can't be read.
                bindingSet.Bind(chart)
                    .For("DialData")
                    .To(x => x.ExamsDial);

                bindingSet.Bind(chart)
                    .For(x => x.CenterText)
                    .To(x => x.ExamsDial.Sum)
                    .WithFallback("0");

                bindingSet.Apply();

                return tab;
            }

            private class ExamsRecyclerAdapter : GroupedExamsRecyclerAdapter
            {
                public ExamsRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext) { }

                /// <summary>
                /// Exam groups are taken from the view model by position, like the tasks grouping.
                /// </summary>
                protected override ExamGrouping GetGrouping(int position)
                {
                    return ((DashboardViewModel)BindingContext.DataContext).GetExamGrouping(position);
                }

                public override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
                {
                    var view = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.header_dashboard_recycler_group, parent, false);

                    return new HeaderViewHolder(view);
                }

                public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
                {
                    var vh = base.OnCreateViewHolder(parent, viewType);
                    var cardView = (AndroidX.CardView.Widget.CardView)vh.ItemView;

                    // See note in TasksPage.TasksRecyclerAdapter.OnCreateViewHolder
                    var cvlp = (MvxRecyclerView.LayoutParams)cardView.LayoutParameters;

                    // For example, a card padding of 8 on each side gives margins of -8, so the
                    // card body stays where it would sit without padding while the shadow draws in
                    // the padding area.
                    cvlp.LeftMargin = -cardView.PaddingLeft;
                    cvlp.TopMargin = -cardView.PaddingTop;
                    cvlp.RightMargin = -cardView.PaddingRight;
                    cvlp.BottomMargin = -cardView.PaddingBottom;

                    return vh;
                }
            }
        }
    }
}
