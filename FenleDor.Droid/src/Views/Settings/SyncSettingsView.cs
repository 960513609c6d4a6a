/*
 * Shows the sync settings screen for SyncSettingsViewModel; the SettingsItemView_Sync layout
 * supplies all content, and no handlers or listeners are wired here.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using FenleDor.Data.Settings;
using FenleDor.Droid.Common;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Settings;
using FFImageLoading.Views;
using FenleDor.Data;

using Debug = System.Diagnostics.Debug;
using Math = System.Math;
using Console = System.Console;
using View = Android.Views.View;
using Point = System.Drawing.Point;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FenleDor.UI;
using GarlaTix.MaterialDialogs;
using Activity = Android.App.Activity;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using Context = Android.Content.Context;
using MaterialDialog = GarlaTix.MaterialDialogs.MaterialDialog;

namespace FenleDor.Droid.Views.Settings
{
    [Activity(Label = "Sync Settings")]
    public class SyncSettingsView : BaseNonCoreView<SyncSettingsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.SettingsItemView_Sync);
        }
    }
}
