/*
 * Configures the exam list on top of the shared entity-list fragment by supplying its layout,
 * menu, filter dialog and a grouped recycler adapter. The filter menu item switches the view model
 * between showing only upcoming exams and including past ones, and its title is refreshed from the
 * view model's current filter whenever the menu is prepared.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Snackbar;
using Java.Lang;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenleDor.Data;
using FenleDor.Data.Filters;
using FenleDor.Data.UI;
using FenleDor.Droid.Common;
using FenleDor.UI.Services;
using FenleDor.UI.ViewModels;
using Fragment = AndroidX.Fragment.App.Fragment;
using Object = Java.Lang.Object;
using FenleDor.Scheduling;
using FenleDor.Droid.Widgets;
using FenleDor.Droid.Fragments.Dialogs;
using FenleDor.Droid.Platform;
using MvvmCross.Commands;
using FenleDor.UI.Utilities;
using FenleDor.UI;

namespace FenleDor.Droid.Fragments
{
    public class ExamsFragment : EntityListFragment<Exam, ExamsViewModel>
    {
        public override int LayoutResourceId => Resource.Layout.Exams_View;

        public override int? MenuResourceId => Resource.Menu.exams;

        protected override EntityListFilterDialogFragment<Exam> GetFilterDialogFragment()
        {
            // The dialog is built around this fragment's view model rather than a copy of its
            // filter.
            return ExamListFilterDialogFragment.NewInstance(this.ViewModel);
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            // The base preparation runs first, so the title set below is applied after it.
            base.OnPrepareOptionsMenu(menu);

            // The menu item is titled with the action it will perform: it offers to include past
            // exams while the filter shows only upcoming ones.
            var defaultMenuItem = menu.FindItem(Resource.Id.DefaultFilterMenu);
            // The null-conditional call means a menu without this item is left unchanged.
            defaultMenuItem?.SetTitle(
                this.ViewModel.Filter == ExamFilterOption.Upcoming ? 
                    Resource.String.include_past : 
                    Resource.String.exclude_past
            );
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.DefaultFilterMenu:
                    // Toggling the filter is left to the view model; the returned true stops
                    // further handling of the item.
                    this.ViewModel.ToggleFilterCommand.Execute();
                    return true;
            }

            // Every other item, including ones this fragment does not know, falls through to the
            // base handling.
            return base.OnOptionsItemSelected(item);
        }

        protected override MvxRecyclerAdapter GetAdapter(IMvxAndroidBindingContext bindingContext)
        {
            // Exams are shown through a grouped adapter built on the given binding context.
            return new GroupedExamsRecyclerAdapter(bindingContext);
        }

    }
}
