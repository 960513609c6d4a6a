/*
 * Builds a smooth indeterminate progress drawable in the accent colour, and drives an optional
 * ProgressBar with the id ActivityIndicator in MvxActivity layouts. Setup swaps in that drawable
 * and then syncs the bar's state once. The state follows the sync service resolved from the Mvx
 * container: while a sync is in progress the bar animates and is fully opaque, and otherwise it
 * stops and turns transparent. Activities whose layout lacks the view are left untouched by both
 * methods.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Velsavo.SmoothProgressBar;
using Cirrious.MvvmCross.Binding.Bindings;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.CrossCore;
using FenleDor.Sync;
using Object = Java.Lang.Object;

namespace FenleDor.Droid.Common
{
    public static class ActivityIndicator
    {
        public static Drawable GetIndeterminateDrawable(Android.App.Activity activity)
        {
            // Screen density turns the 4dp separator and stroke into pixels; at density 2.0 both
            // become (int)(2.0 * 4) = 8 pixels.
            var dMetrics = new DisplayMetrics();
            activity.WindowManager.DefaultDisplay.GetMetrics(dMetrics);

            var smoothProgresBarBuilder = new SmoothProgressDrawable.Builder(activity)
                .Color(activity.Resources.GetColor(Resource.Color.ur_accent))
                .Interpolator(new AccelerateInterpolator())
                .SectionsCount(4)
                .SeparatorLength((int)(dMetrics.Density * 4))
                .StrokeWidth((int)(dMetrics.Density * 4))
                .Speed(1f)
                .Reversed(false)
                .MirrorMode(false);

            return smoothProgresBarBuilder.Build();
        }

        /// <summary>
        /// Sets up the expanded activity indicator (progress bar).
        /// </summary>
        /// <param name="activity"></param>
        public static void SetupActivityIndicator(this MvxActivity activity)
        {
            // Returns early when the layout has no indicator, so any MvxActivity can call this.
            if (activity.FindViewById<Android.Widget.ProgressBar>(Resource.Id.ActivityIndicator) == null)
                return;

            ((Android.Widget.ProgressBar)activity.FindViewById(Resource.Id.ActivityIndicator)).IndeterminateDrawable = GetIndeterminateDrawable(activity);

            activity.EnsureActivityIndicatorState();
        }

        /// <summary>
        /// Ensures the state of the activity indicator is correct.
        /// </summary>
        /// <param name="activity"></param>
        public static void EnsureActivityIndicatorState(this MvxActivity activity)
        {
            if (activity.FindViewById<Android.Widget.ProgressBar>(Resource.Id.ActivityIndicator) == null)
                return;

            // The status is read fresh on every call, so this can be called again whenever the
            // sync status changes.
            if (Mvx.Resolve<ISyncService>().Status == SyncStatus.InProgress)
            {
                var indeterminateView = ((Android.Widget.ProgressBar)activity.FindViewById(Resource.Id.ActivityIndicator));

                indeterminateView.Indeterminate = true;
                indeterminateView.Alpha = 1f;
            }
            else
            {
                var indeterminateView = ((Android.Widget.ProgressBar)activity.FindViewById(Resource.Id.ActivityIndicator));

                indeterminateView.Indeterminate = false;

                // Alpha 0 hides the bar but keeps its layout space, so surrounding views do not
                // shift when a sync starts or ends.
                indeterminateView.Alpha = 0f;
            }
        }
    }
}
