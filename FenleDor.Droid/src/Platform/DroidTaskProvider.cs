/*
 * Carries out platform actions for the shared UI: composing an email through a chooser, opening
 * the app's store page, opening deep links, and showing web pages in a Custom Tab tinted with the
 * current screen's color. The store and link helpers build view intents with flags that let them
 * start from the application context. Failures are logged or shown in a dialog, and
 * ShowFacebookPage uses TryShowNativeUri's result to fall back to the web page.
 */
using MvvmCross;
using MvvmCross.Platforms.Android;

using Android.Content;
using Android.OS;

using FenleDor.Configuration;
using FenleDor.UI.Tasks;
using System;

using Android.App;
using AndroidX.Core.Content;
using AndroidX.Browser.CustomTabs;
using MvvmCross.Plugin.Color;
using MvvmCross.Plugin.Color.Platforms.Android;
using MvvmCross.Views;
using Debug = System.Diagnostics.Debug;
using FenleDor.Droid.Common;
using MvvmCross.Exceptions;
using FenleDor.UI.Services;

using Microsoft.Extensions.Logging;
using System.Drawing;

namespace FenleDor.Droid.Platform
{
    public class DroidTaskProvider : ITaskProvider
    {
        private readonly IMvxAndroidCurrentTopActivity _topActivity;

        public DroidTaskProvider(IMvxAndroidCurrentTopActivity topActivity)
        {
            _topActivity = topActivity;
        }

        public void ShowEmailComposer(string subject, string body, string to)
        {
            // http://stackoverflow.com/a/12752609

            var emailIntent = new Intent(Intent.ActionSend);

            // ExtraEmail expects an array of addresses, even for a single recipient.
            emailIntent.PutExtra(Intent.ExtraEmail, new[] { to });
            emailIntent.PutExtra(Intent.ExtraSubject, subject);
            emailIntent.PutExtra(Intent.ExtraText, body);
            // Required to let the email client know that this isn't plain text but HTML
            emailIntent.SetType("text/html");

            var intent = Intent.CreateChooser(emailIntent, "Send Email");
            // NewTask is needed because the chooser is started from the application context rather
            // than from an activity.
            intent.AddFlags(ActivityFlags.NoHistory | ActivityFlags.NewTask | ActivityFlags.ClearWhenTaskReset);

            Android.App.Application.Context.StartActivity(intent);
        }

        public void ReviewApp()
        {
            // Null when no store installed the app, as with side-loading.
            var installerPackageName = Android.App.Application.Context.PackageManager.GetInstallerPackageName(Android.App.Application.Context.PackageName);

            try
            {
                var handled = false;

                // Errors from the store-specific attempts are swallowed so the generic market path
                // is still tried.
                try
                {
                    // With no installer on a Samsung device, the Samsung store is tried; an
                    // installer name starting with com.amazon selects the Amazon store.
                    if (installerPackageName == null && Android.OS.Build.Manufacturer.Equals("Samsung", StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.ShowAppWithIntentUri("samsungapps://ProductDetail/");
                        handled = true;
                    }
                    else if (installerPackageName != null && installerPackageName.StartsWith("com.amazon"))
                    {
                        this.ShowAppWithIntentUri("amzn://apps/android?p=");
                        handled = true;
                    }
                }
                catch
                { }

                if (!handled)
                {
                    // http://stackoverflow.com/a/10816806
                    // market:// does not play well with Kindle Fire
                    try
                    {
                        // If no app handles market links, this falls back to the Play Store web
                        // address.
                        this.ShowAppWithIntentUri("market://details?id=");
                    }
                    catch (ActivityNotFoundException)
                    {
                        this.ShowAppWithIntentUri("http://play.google.com/store/apps/details?id=");
                    }
                }
            }
            catch
            {
                // Reached when the web fallback also fails, or when any step throws outside the
                // inner handlers.
                Mvx.IoCProvider.Resolve<IDialogService>().ShowDismissible("Unable to find app store", "Sorry, we couldn't find which app store you used to install FenleDor. We'd be grateful if you could navigate to the app store and rate FenleDor manually :)");
                return;
            }
        }

        private void ShowAppWithIntentUri(string intentUri)
        {
            intentUri += Android.App.Application.Context.PackageName;
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(intentUri));
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.IncludeStoppedPackages);

            Android.App.Application.Context.StartActivity(intent);
        }

        public bool TryShowNativeUri(Uri uri)
        {
            try
            {
                this.ShowNativeUri(uri);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as no app handling the scheme, is logged and reported as
                // false.
                Mvx.IoCProvider.Resolve<Microsoft.Extensions.Logging.ILogger<DroidTaskProvider>>()
                    .LogWarning($"Masked exception during DroidTaskProvider.TryShowNativeUri: {ex}");

                return false;
            }
        }

        private void ShowNativeUri(Uri uri)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.ToString()));
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.IncludeStoppedPackages);

            Android.App.Application.Context.StartActivity(intent);
        }

        public void ShowWebUri(Uri uri)
        {
            int? color = null;

            try
            {
                // The toolbar color comes by reflection from a public Color property on the top
                // activity's view model, used only if it holds a System.Drawing.Color.
                var v = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity as IMvxView;
                var vmType = v?.ViewModel?.GetType();
                var colorProperty = vmType?.GetProperty("Color", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.FlattenHierarchy);

                if (colorProperty != null)
                {
                    // The as Color? cast yields null for any other value, which leaves the default
                    // color.
                    var msColor = colorProperty.GetValue(v.ViewModel)
                        as Color?; // System.Drawing...

                    var androidColor = msColor?.ToNativeColor();

                    color = (int?)androidColor;
                }
            }
            catch (Exception ex)
            {
                Mvx.IoCProvider.Resolve<Microsoft.Extensions.Logging.ILogger<DroidTaskProvider>>()
                    .LogTrace($"Masked exception whilst retrieving current color during ShowWebUri: {ex.ToLongString()}");
            }

            // Falls back to the app's primary color when no view model color was found.
            var intent = new CustomTabsIntent.Builder()
                .SetToolbarColor(color ?? ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.primary))
                .Build();

            intent.LaunchUrl(_topActivity.Activity as Context, Android.Net.Uri.Parse(uri.ToString()));
        }

        public void ShowFacebookPage()
        {
            // Tries the deep link first and opens the web address only if the link could not be
            // opened.
            if (!this.TryShowNativeUri(new Uri(CalvezaConfig.Current.FacebookPageDeeplink)))
            {
                this.ShowWebUri(new Uri(CalvezaConfig.Current.FacebookPageUri));
            }
        }
    }
}
