/*
 * Supplies device details and runs OAuth sign-in for the shared authorization layer on Android.
 * Device information is gathered synchronously and wrapped in a completed task. The hardware id is
 * the secure Android id when that is usable; otherwise it is a generated id kept in shared
 * preferences. OAuth sign-in puts a request in a static slot on the authenticator activity, starts
 * that activity from the sign-in screen, and returns a task that the request's completion or
 * cancellation event finishes.
 */
using System;
using Android.App;
using Android.Content;
using Android.Provider;
using FenleDor.Authorization;
using FenleDor.Configuration;
using FenleDor.Data;
using System.Threading.Tasks;
using Android.OS;
using FenleDor.Droid.Views;
using FenleDor.Droid.Activities;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Droid.Platform
{
    public class DroidAuthorizationProvider : IAuthorizationProvider
	{
        private ICalvezaConfig _config;
        private static string _uniqueId;

        private const string PREF_UNIQUE_ID = "PREF_UNIQUE_ID";

        private readonly object m_lock = new object();

        public ICalvezaConfig Config
        {
            get { return _config ?? (_config = new DroidConfig()); }
        }

        public Task<Device> GetDeviceInformationAsync()
        {
            return Task.FromResult(new Device
            {
                Manufacturer = Build.Manufacturer,
                Model = Build.Model,
                HardwareId = GetHardwareId(),
                OSVersion = Build.VERSION.Release
            });
        }

        private string GetHardwareId()
        {
            var context = Application.Context;

            string id = Android.Provider.Settings.Secure.GetString(context.ContentResolver, Settings.Secure.AndroidId);
            // If the Android id is empty or equals this hard-coded value, it is not used and the
            // method falls back to a generated id.
            if (!string.IsNullOrEmpty(id) && id != "9774d56d682e549c") return id;

            // The fallback id is cached in a static field, so later calls skip the preferences
            // read.
            if (_uniqueId != null) return _uniqueId;

            lock (m_lock)
            {
                var preferences = context.GetSharedPreferences(PREF_UNIQUE_ID, FileCreationMode.Private);
                _uniqueId = preferences.GetString(PREF_UNIQUE_ID, null);

                // This is checked again inside the lock. An id saved earlier in preferences is
                // reused, so the device keeps the same fallback id across runs.
                if (_uniqueId != null) return _uniqueId;

                _uniqueId = Guid.NewGuid().ToString("N");

                var editor = preferences.Edit();
                editor.PutString(PREF_UNIQUE_ID, _uniqueId);
                // Commit writes synchronously, so the id is stored before it is returned.
                editor.Commit();

                return _uniqueId;
            }
        }

        /// <summary>
        /// Completes when the authenticator activity reports either the end URI or a cancellation;
        /// cancellation yields a UserCancel result, not an exception.
        /// </summary>
        public Task<OAuthAuthorizationResult> PerformOAuthAuthorizationAsync(AuthenticationProvider provider)
        {
            var tcs = new TaskCompletionSource<OAuthAuthorizationResult>();

            // This should never happen but it's worth keeping here just in case
            if (!SignInView.Instance.TryGetTarget(out var activity))
            {
                throw new Java.Lang.UnsupportedOperationException("Cannot be called from an activity other than SignInView");
            }

            int title;

            switch (provider)
            {
                case AuthenticationProvider.Facebook:
                    title = Resource.String.ExternalAuthTitle_Facebook;
                    break;
                case AuthenticationProvider.Google:
                    title = Resource.String.ExternalAuthTitle_Google;
                    break;
                case AuthenticationProvider.Microsoft:
                    title = Resource.String.ExternalAuthTitle_Microsoft;
                    break;
                default:
                    // An unknown provider throws before any request is set up or any activity is
                    // started.
                    throw new NotImplementedException("Provider " + provider + " not implemented");
            }

            var request = new OAuthAuthenticatorActivity.OAuthRequest
            {
                TitleResId = title,
                StartUri = new Uri(this.Config.GetOAuthStartUri(provider)),
                EndUri = new Uri(this.Config.OAuthEndUri),
                InterceptBeforeLoad = true
            };

            request.Completed += (s, e) =>
            {
                // Because TrySetResult is used, only the first of the completion or cancellation
                // events sets the result, and any later one is ignored.
                tcs.TrySetResult(OAuthAuthorizationResult.FromUri(new Uri(e)));
            };

            request.Canceled += (s, e) =>
            {
                tcs.TrySetResult(new OAuthAuthorizationResult(OAuthAuthorizationStatus.UserCancel, null));
            };

            // The request must be stored before the activity starts, because it reaches the
            // activity only through this static property; the intent carries no extras.
            OAuthAuthenticatorActivity.CurrentRequest = request;

            var intent = new Intent(activity, typeof(OAuthAuthenticatorActivity));

            activity.StartActivityForResult(intent, 42);

            return tcs.Task;
        }
    }
}
