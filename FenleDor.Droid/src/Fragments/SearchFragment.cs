/*
 * Search screen. The action bar title area is replaced by a text field, and pressing the
 * keyboard's search action hides the keyboard, clears focus from the field and passes the query
 * text to the view model. Results are shown on three fixed pager pages whose layouts bind through
 * the fragment's binding context.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using FenleDor.Droid.Common;
using FenleDor.UI.ViewModels;
using FenleDor.Data;
using Android.Views.InputMethods;
using Android.App;
using Android.Content;
using AndroidX.ViewPager.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenleDor.Droid.Widgets;
using ActionBar = AndroidX.AppCompat.App.ActionBar;

namespace FenleDor.Droid.Fragments
{
    public class SearchFragment : BaseFragment<SearchViewModel>, TextView.IOnEditorActionListener
    {
        private ViewPager _viewPager;

        public override int LayoutResourceId => Resource.Layout.SearchFragment;

        public SearchFragment()
        { }

        public SearchFragment(SearchViewModel vm)
        {
            // A view model passed in is set directly, so the fragment does not need to locate one
            // itself.
            ViewModel = vm;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = base.OnCreateView(inflater, container, savedInstanceState);

            // The page order here fixes the tab order: classes, tasks, exams. Each page's list
            // binds to the view model through the fragment's binding context.
            this._viewPager = v.FindViewById<ViewPager>(Resource.Id.Pager);
            this._viewPager.Adapter = new MvxFixedPagerAdapter(
                this.Activity,
                (IMvxAndroidBindingContext)this.BindingContext,
                new MvxFixedPagerAdapter.Page(this.Activity, Resource.String.classes, Resource.Layout.SearchClassesFilter),
                new MvxFixedPagerAdapter.Page(this.Activity, Resource.String.tasks, Resource.Layout.SearchTasksFilter),
                new MvxFixedPagerAdapter.Page(this.Activity, Resource.String.exams, Resource.Layout.SearchExamsFilter));

            return v;
        }

        protected override void OnSetActionBar(ActionBar ab)
        {
            // Inflated with no parent, so the full-size layout params are given explicitly when
            // the view is set on the action bar.
            var v = this.Activity.LayoutInflater.Inflate(Resource.Layout.search_entry_item, null);

            ab.SetTitle(Resource.String.search_owl);
            ab.SetCustomView(v, new ActionBar.LayoutParams(ActionBar.LayoutParams.MatchParent, ActionBar.LayoutParams.MatchParent));
            ab.SetDisplayShowCustomEnabled(true);

            // The fragment itself handles the field's editor actions through OnEditorAction.
            v.FindViewById<EditText>(Resource.Id.etQuery).SetOnEditorActionListener(this);
        }

        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Search)
            {
                var imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);

                imm.HideSoftInputFromWindow(v.WindowToken, 0);

                // Turning focusability off and back on drops focus from the field while leaving it
                // focusable for the next query.
                v.FocusableInTouchMode = false;
                v.Focusable = false;
                v.FocusableInTouchMode = true;
                v.Focusable = true;

                this.ViewModel.ProcessQueryText(v.Text);

                return true;
            }

            // Returning false for any other action leaves it to the default handling.
            return false;
        }
    }
}
