/*
 * Provides the task list screen on top of the generic entity list fragment. It supplies the layout
 * and menu, a grouped adapter that asks TasksViewModel for each position's group, and the task
 * filter dialog. An empty-state subtitle is built from HTML resources whose links toggle between
 * the current and past filters, and it is rebuilt whenever IsPastFilter changes. The filter menu
 * item runs the same toggle command, and its title is chosen from the view model's Filter option.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross;
using FenleDor.Data.Filters;
using FenleDor.Droid.Common;
using FenleDor.Droid.Fragments.Dialogs;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels;
using FenleDor.UI.Data;
using SearchView = AndroidX.AppCompat.Widget.SearchView;
using Task = FenleDor.Data.Task;

namespace FenleDor.Droid.Fragments
{
    /// <summary>
    /// Fixes the Java class name Android uses for this fragment type.
    /// </summary>
    [Register("fenledor.droid.fragments.TasksFragment")]
    public class TasksFragment : EntityListFragment<Task, TasksViewModel>
    {
        public override int LayoutResourceId => Resource.Layout.tasks;

        public override int? MenuResourceId => Resource.Menu.tasks;

        private RichTextView _lonelySubTitleView;

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Keeps the empty-state text in step with the past/current filter; the handler guards
            // against running before the view exists.
            this.ViewModelListener.Listen(nameof(TasksViewModel.IsPastFilter), this.SetLonelySubTitle);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            _lonelySubTitleView = view.FindViewById<RichTextView>(Resource.Id.text_subTitle);
            _lonelySubTitleView.LinkClick += this.LonelySubTitleViewOnLinkClick;
            this.SetLonelySubTitle();

            return view;
        }

        private void LonelySubTitleViewOnLinkClick(object sender, LocalLinkEventArgs e)
        {
            // Only the first clicked span is checked, and a span that is not a URL returns without
            // marking the event handled.
            if (!(e.ClickedSpans[0] is Android.Text.Style.URLSpan clickedSpan)) return;

            var href = clickedSpan.URL;

            switch (href)
            {
                case "FILTER_CURRENT":
                case "FILTER_PAST":
                    // Both links run the same toggle, so whichever text is showing, its link
                    // switches to the other filter.
                    this.ViewModel.ToggleFilterCommand.Execute(null);
                    break;
            }

            // Any URL span, including an unrecognised href, is marked handled, so it is never
            // opened as a real link.
            e.Handled = true;
        }

        private void SetLonelySubTitle()
        {
            // Can be called from the view model listener after the fragment is detached or its
            // peer is in limbo, so it returns early in those cases.
            if (MonoDroidHelper.IsInMonoLimbo(this) || !IsAdded) return;

            var textView = MonoDroidHelper.SafeGet(_lonelySubTitleView);

            // With no view model, the current-filter text is used.
            var stringResource = this.ViewModel != null && this.ViewModel.IsPastFilter
                ? Resource.String.lonely_subtitle_filter_past
                : Resource.String.lonely_subtitle_filter_current;

            // FromHtml turns the resource's anchors into URL spans, and the Spannable buffer keeps
            // them available for LinkClick.
            textView.SetText(Android.Text.Html.FromHtml(this.Resources.GetString(stringResource)), TextView.BufferType.Spannable);
        }

        protected override EntityListFilterDialogFragment<Task> GetFilterDialogFragment()
        {
            return TaskListFilterDialogFragment.NewInstance(this.ViewModel);
        }

        protected override void OnPrepareSearchView(SearchView view)
        {
            base.OnPrepareSearchView(view);

            // The titlebar is white beneath 5.0 - hence the coloring needs to change
            if (!OS.CheckSystemVersion(BuildVersionCodes.Lollipop))
            {
                var textView = view.FindViewById<EditText>(Resource.Id.search_src_text);

                // Set and hand tuned to be the same as the style inside the layout
                textView.SetTextColor(Color.White);
                // White at alpha 127, about half opacity, for the hint.
                textView.SetHintTextColor(new Color(255, 255, 255, 127));
            }

            view.QueryHint = "Filter tasks...";
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);

            // Change the title of the filter action to give it context.
            menu.FindItem(Resource.Id.action_filter)?.SetTitle(this.ViewModel.Filter == TaskFilterOption.Incomplete
                ? Resource.String.action_filter_hideCompleted
                : Resource.String.action_filter_showCompleted);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_filter:
                    // Uses the same toggle command as the empty-state links; returning true
                    // consumes the selection.
                    this.ViewModel.ToggleFilterCommand.Execute(null);
                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override MvxRecyclerAdapter GetAdapter(IMvxAndroidBindingContext bindingContext)
        {
            return new GroupedRecyclerAdapter(bindingContext);
        }

        private class GroupedRecyclerAdapter : GroupedTasksRecyclerAdapter
        {
            public GroupedRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
            {
            }

            protected override TaskGrouping GetGrouping(int position)
            {
                // Casts the binding DataContext to TasksViewModel, so this adapter works only when
                // the fragment's view model is of that type.
                return ((TasksViewModel) this.BindingContext.DataContext).GetGrouping(position);
            }
        }
    }
}
