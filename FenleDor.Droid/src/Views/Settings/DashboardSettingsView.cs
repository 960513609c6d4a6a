/*
 * Shows the dashboard settings screen, where the user picks the tasks and exams timescales from
 * popup menus. Each tap builds a fresh popup from the view model's option pairs. When the user
 * picks an entry, its menu item id is cast back to the enum and written to the view model. The
 * base class saves the changes when the activity stops.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using FenleDor.Data.Settings;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels.Settings;

namespace FenleDor.Droid.Views.Settings {
    [Android.App.Activity(Label = "Dashboard")]
    public class DashboardSettingsView : SettingsItemView<DashboardSettingsViewModel> {
        protected override void OnCreate(Bundle bundle) {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.settings_item_dashboard);

            this.FindViewById(Resource.Id.TasksTimescale).Click += this.TasksTimescaleOnClick;
            this.FindViewById(Resource.Id.ExamsTimescale).Click += this.ExamsTimescaleOnClick;
        }

        private void TasksTimescaleOnClick(object sender, System.EventArgs e) {
            var popup = new CalvezaPopupMenu(this, (View)sender);
            // Each option's key, as an int, becomes the menu item id and its value the label, so
            // the clicked id casts straight back to DashboardTasksTimescale.
            this.ViewModel.TasksTimescaleOptions.Apply((x) => popup.Menu.Add(0, (int)x.Key, 0, x.Value));

            popup.MenuItemClick += (s, ev) => { ViewModel.TasksTimescale = (DashboardTasksTimescale) ev.Item.ItemId; };

            popup.Show();
        }

        private void ExamsTimescaleOnClick(object sender, System.EventArgs e) {
            var popup = new CalvezaPopupMenu(this, (View)sender);
            this.ViewModel.ExamsTimescaleOptions.Apply((x) => popup.Menu.Add(0, (int)x.Key, 0, x.Value));

            popup.MenuItemClick += (s, ev) => { this.ViewModel.ExamsTimescale = (DashboardExamsTimescale)ev.Item.ItemId; };

            popup.Show();
        }
    }
}
