/*
 * Shared base for the calendar month and week fragments. It replaces the action bar title with a
 * custom view whose text is bound to the view model's PageTitle; tapping it opens a popup that
 * switches between month and week views. A current-period menu item runs CurrentPeriodCommand.
 * That item is dimmed and disabled while the selected period is already current, kept up to date
 * by listening to IsSelectedPeriodCurrent and invalidating the menu.
 */
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;

using Android.Views;

using Android.Widget;
using FenleDor.UI.ViewModels.Calendar;
using AndroidX.Core.Content;
using System;

using Debug = System.Diagnostics.Debug;

using AView = Android.Views.View;
using FenleDor.Droid.Widgets;
using MvvmCross.Binding.BindingContext;
using FenleDor.Scheduling;
using FenleDor.Utility;
using FenleDor;
using FenleDor.Data.UI;
using System.Linq.Expressions;
using FenleDor.UI.ViewModels.Settings;
using FenleDor.UI.Utilities;

namespace FenleDor.Droid.Fragments
{
	public abstract class CalendarFragment<TViewModel> : BaseFragment<TViewModel> where TViewModel : CalendarViewModel
    {
        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Needs a non-null view model, since ViewModelListener throws otherwise. Each change
            // of IsSelectedPeriodCurrent makes OnPrepareOptionsMenu re-evaluate the menu_current
            // item.
            ViewModelListener.Listen(() => ViewModel.IsSelectedPeriodCurrent, InvalidateOptionsMenu);
        }

        protected override void OnSetActionBar(ActionBar ab)
        {
            base.OnSetActionBar(ab);

            // The bound custom view shows the title instead, so the built-in title is hidden.
            ab.SetDisplayShowTitleEnabled(false);

            // A new view and binding set are made on every resume, because OnSetActionBar is
            // called from OnResume.
            var view = this.GetActionBarView();
            view.Click += ActionBarTitleOnClick;

            ab.SetCustomView(view, new ActionBar.LayoutParams((int)(GravityFlags.Left | GravityFlags.CenterVertical)));
            ab.SetDisplayShowCustomEnabled(true);
        }

        private void ActionBarTitleOnClick(object sender, EventArgs e)
        {
            var popup = new CalvezaPopupMenu(this.Activity, (AView) sender);
            // The popup items menu_calendarweek and menu_calendarmonth are handled in
            // PopupOnMenuItemClick.
            popup.MenuInflater.Inflate(Resource.Menu.calendar_view_primary, popup.Menu);

            popup.MenuItemClick += PopupOnMenuItemClick;

            popup.Show();
        }

        private void PopupOnMenuItemClick(object sender, AndroidX.AppCompat.Widget.PopupMenu.MenuItemClickEventArgs e)
        {
            // SwitchViewCommand runs only when the picked item names the other view.
            if (e.Item.ItemId == Resource.Id.menu_calendarweek && this is CalendarMonthFragment)
            {
                this.ViewModel.SwitchViewCommand.Execute();
            }
            else if (e.Item.ItemId == Resource.Id.menu_calendarmonth && this is CalendarWeekFragment)
            {
                this.ViewModel.SwitchViewCommand.Execute();
            }
        }

        protected virtual AView GetActionBarView()
        {
            AView view = LayoutInflater.Inflate(Resource.Layout.calendar_actionbartitle, null);

            var title = view.FindViewById<TextView>(Resource.Id.actionbarview_title);
            // Puts the overflow icon to the right of the title text, marking that a tap opens a
            // menu.
            title.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Drawable.ic_action_overflow, 0);
            title.CompoundDrawablePadding = this.Resources.GetDimensionPixelSize(Resource.Dimension.menu_overflow);

            var subtitle = view.FindViewById<TextView>(Resource.Id.actionbarview_subtitle);
            subtitle.Visibility = ViewStates.Gone;

            var bindingSet = this.CreateBindingSet<CalendarFragment<TViewModel>, TViewModel>();

            bindingSet.Bind(title).For(x => x.Text).To(x => x.PageTitle);
            bindingSet.Apply();

            return view;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.menu_current:

                    this.ViewModel.CurrentPeriodCommand.Execute();

                    // Returning true marks the item as handled so it is not passed on.
                    return true;

            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            var currentMenuItem = menu.FindItem(Resource.Id.menu_current);
            var vm = this.ViewModel;

            if (currentMenuItem != null && vm != null)
            {
                var isCurrent = vm.IsSelectedPeriodCurrent;

                currentMenuItem.SetEnabled(!isCurrent);
                // Mutate gives this item its own drawable state, so the alpha change does not
                // affect other uses of the same icon. An alpha of 130 out of 255 is about half
                // opacity.
                currentMenuItem.Icon.Mutate().SetAlpha(isCurrent ? 130 : 255);
            }

            base.OnPrepareOptionsMenu(menu);
        }
    }
}
