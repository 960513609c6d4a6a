/*
 * Runs the OAuth sign-in in one of two modes. When launched by a browser redirect that carries
 * data, it reads the provider's code or error from the query and navigates to the sign-in screen.
 * Otherwise it hosts a WebView driven by the static CurrentRequest: it loads StartUri, watches
 * each URL for a prefix match with EndUri, raises Completed with the page title or URL, and
 * finishes. Back and Up raise Canceled instead. Callers must set CurrentRequest before starting
 * the activity, and the nested Client reads it on every page event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Android.Views;
using Android.Webkit;
using FenleDor.Authorization;
using FenleDor.Droid.Common;
using FenleDor.Droid.Platform;
using FenleDor.UI;
using FenleDor.UI.ViewModels;
using Microsoft.Extensions.Logging;
using MvvmCross;
using AlertDialog = GarlaTix.MaterialDialogs.MaterialDialog;

namespace FenleDor.Droid.Activities
{
    [Activity(Label = "Web Authenticator", Exported = true)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataSchemes = new[] { "http", "https" }, DataPath = "/oauth/complete")]
    public class OAuthAuthenticatorActivity : AppCompatActivity
    {
        // Describes one web sign-in: where to start, which URL ends it, and how the result is
        // reported to subscribers.
        public class OAuthRequest
        {
            /// <summary>
            /// Receives the page title when UseTitle is set, otherwise the matched URL.
            /// </summary>
            public event EventHandler<string> Completed;

            public event EventHandler Canceled;

            public Uri StartUri { get; set; }

            /// <summary>
            /// Matched by prefix against its string form, so query strings after it still count as
            /// completion.
            /// </summary>
            public Uri EndUri { get; set; }

            public int TitleResId { get; set; }

            /// <summary>
            /// True completes in OnPageStarted before the end page loads; false waits for
            /// OnPageFinished so the page title exists.
            /// </summary>
            public bool InterceptBeforeLoad { get; set; }

            public bool UseTitle { get; set; }

            /// <summary>
            /// With no subscriber nothing is reported; otherwise the title wins when UseTitle is
            /// set, then the passed URL, then the WebView's current URL.
            /// </summary>
            internal void InvokeCompleted(WebView view, string url = null)
            {
                if (Completed == null) return;

                Completed(this, UseTitle ? view.Title : (url ?? view.Url));
            }

            internal void InvokeCanceled()
            {
                Canceled?.Invoke(this, EventArgs.Empty);
            }
        }

        // Static, so it is shared between the starter of the activity and the Client, and it
        // outlives any single activity instance.
        public static OAuthRequest CurrentRequest { get; set; }

        private WebView _webView;
        // Holds the progress dialog weakly; DialogHelper reads and fills it on each show or hide.
        private readonly WeakReference<Dialog> _progressDialogReference = new WeakReference<Dialog>(null);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Started with the browser's redirect to CalvezaConfig.OAuthEndUri (the sign-in screen
            // opened the provider's page there): the sign-in screen takes its code or error.
            if (Intent.Data != null)
            {
                // This path can be the process's first entry point, so it runs before anything is
                // resolved from Mvx.IoCProvider below.
                DroidBackgroundTaskHelper.EnsureInitialized(ApplicationContext);

                var uri = Intent.Data;
                // A missing code parameter yields null, which fails the string pattern, so the
                // error branch is taken. For example, ?code=abc gives a success result, while
                // ?error=access_denied gives an error result whose other fields may be null.
                var result = uri.GetQueryParameter("code") is string code
                    ? new OAuthWebFlowResult(code)
                    : new OAuthWebFlowResult(uri.GetQueryParameter("error"), uri.GetQueryParameter("error_message"), uri.GetQueryParameter("error_detail"), uri.GetQueryParameter("correlation_id"));

                // The result travels to SignInViewModel through its navigation object, and this
                // activity closes without showing any UI.
                Mvx.IoCProvider.Resolve<INavigationService>().Navigate(typeof(SignInViewModel), SignInViewModel.NavObject.ForOAuthResult(result));
                Finish();
                return;
            }

            // Without a request there is nothing to load or report to, so the activity logs and
            // closes.
            if (CurrentRequest == null)
            {
                Mvx.IoCProvider.Resolve<ILogger<OAuthAuthenticatorActivity>>().LogWarning("CurrentRequest was null in OAuthAuthenticatorActivity.OnCreate - finishing.");
                Finish();
                return;
            }

            SetContentView(Resource.Layout.oauth_authenticator_activity);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);

            SetSupportActionBar(toolbar);

            SupportActionBar.SetTitle(CurrentRequest.TitleResId);
            SupportActionBar.SetHomeButtonEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            _webView = FindViewById<WebView>(Resource.Id.web_view);
            // Sign-in pages load with JavaScript enabled; Client sees every page start, finish and
            // SSL error.
            _webView.Settings.JavaScriptEnabled = true;
            _webView.SetWebViewClient(new Client(this));
            _webView.LoadUrl(CurrentRequest.StartUri.AbsoluteUri);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Canceled is raised before Finish so subscribers learn of it while the activity
                // is still closing.
                CurrentRequest?.InvokeCanceled();

                this.Finish();

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        // Base is not called; Finish closes the activity after the request is canceled.
        public override void OnBackPressed()
        {
            CurrentRequest?.InvokeCanceled();

            // The null check is needed because _webView stays null when OnCreate finished early.
            _webView?.StopLoading();

            this.Finish();
        }

        // Blocks input to the WebView while a page loads and shows the shared progress dialog.
        private void BeginProgress(string message)
        {
            _webView.Enabled = false;

            TryHideOrShowProgressDialog(true);
        }

        private void EndProgress()
        {
            _webView.Enabled = true;

            TryHideOrShowProgressDialog(false);
        }

        // After the dialog is shown or hidden, a surviving dialog gets a key handler, so Back
        // pressed while it has focus still cancels the request.
        private void TryHideOrShowProgressDialog(bool isBusy)
        {
            DialogHelper.ShowOrHideProgressDialog(
                context: this,
                progressDialogReference: _progressDialogReference,
                isBusy: isBusy
            );

            Dialog dialog;

            if (_progressDialogReference.TryGetTarget(out dialog))
            {
                dialog.KeyPress += (sender, args) =>
                {
                    if (args.KeyCode == Keycode.Back)
                    {
                        OnBackPressed();
                    }
                };
            }
        }

        #region Client

        // Tracks page loads against CurrentRequest and asks the user once per certificate about
        // SSL errors.
        private class Client : WebViewClient
        {
            private readonly OAuthAuthenticatorActivity _activity;

            /// <summary>
            /// Certificates the user chose to continue with; later errors for them proceed without
            /// a prompt for this Client's lifetime.
            /// </summary>
            private HashSet<SslCertificate> _sslContinue;

            /// <summary>
            /// Certificates whose warning dialog is open, mapped to handlers from further errors
            /// that arrived meanwhile.
            /// </summary>
            private Dictionary<SslCertificate, List<SslErrorHandler>> _inProgress;

            public Client(OAuthAuthenticatorActivity activity)
            {
                _activity = activity;
            }

            /// <summary>
            /// Returning false lets the WebView load every URL itself, including EndUri, so
            /// completion is detected in the page callbacks.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                return false;
            }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                if (CurrentRequest.InterceptBeforeLoad && url.StartsWith(CurrentRequest.EndUri.ToString()))
                {
                    view.StopLoading();

                    CurrentRequest.InvokeCompleted(view, url);

                    _activity.Finish();

                    return;
                }

                // Non-matching starts show progress; EndProgress in OnPageFinished undoes it.
                var uri = new Uri(url);

                _activity.BeginProgress(uri.Authority);
            }

            public override void OnPageFinished(WebView view, string url)
            {
                // Completion is reported only after the page has loaded, which lets UseTitle read
                // the finished page's title.
                if (!CurrentRequest.InterceptBeforeLoad && url.StartsWith(CurrentRequest.EndUri.ToString()))
                {
                    _activity.Finish();

                    CurrentRequest.InvokeCompleted(view);
                }

                // Runs for every finished page, matched or not, so input is re-enabled.
                _activity.EndProgress();
            }

            public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
            {
                // Both collections are created on the first SSL error and share one comparer, so
                // certificates match by content.
                if (_sslContinue == null)
                {
                    var comparer = new SslCertificateEqualityComparer();

                    _sslContinue = new HashSet<SslCertificate>(comparer);
                    _inProgress = new Dictionary<SslCertificate, List<SslErrorHandler>>(comparer);
                }

                List<SslErrorHandler> handlerList;

                // A dialog is already open for this certificate, so this handler waits for the
                // user's answer.
                if (_inProgress.TryGetValue(error.Certificate, out handlerList))
                {
                    handlerList.Add(handler);

                    return;
                }

                if (_sslContinue.Contains(error.Certificate))
                {
                    handler.Proceed();

                    return;
                }

                // Marking the certificate as in progress before showing the dialog routes later
                // errors for it into the queue.
                _inProgress[error.Certificate] = new List<SslErrorHandler>();

                new AlertDialog.Builder(_activity)
                    .Icon(_activity.Resources.GetDrawable(Android.Resource.Drawable.IcDialogAlert))
                    .Title("Security warning")
                    .Content("There are problems with the security certificate for this site.")
                    .NegativeText("Go back")
                    .PositiveText("Continue")
                    .Callback(new DialogHelper.ButtonCallbackShim(
                        positive: () =>
                        {
                            // Only a Continue answer is remembered; after Go back, the next error
                            // for the same certificate prompts again.
                            _sslContinue.Add(error.Certificate);

                            this.UpdateInProgressHandlers(error.Certificate, h => h.Proceed());

                            handler.Proceed();
                        },
                        negative: () =>
                        {
                            this.UpdateInProgressHandlers(error.Certificate, h => h.Cancel());

                            handler.Cancel();
                        }
                    ))
                    .Show();
            }

            /// <summary>
            /// Applies the user's answer to every queued handler, then drops the entry so later
            /// errors are not added to a finished list.
            /// </summary>
            private void UpdateInProgressHandlers(SslCertificate certificate, Action<SslErrorHandler> update)
            {
                List<SslErrorHandler> handlers;

                if (_inProgress.TryGetValue(certificate, out handlers))
                {
                    foreach (var h in handlers) update(h);

                    handlers.Clear();

                    _inProgress.Remove(certificate);
                }
            }

            /// <summary>
            /// Treats certificates as equal when subject, issuer and both validity dates match, so
            /// separate instances of one certificate share an entry.
            /// </summary>
            private class SslCertificateEqualityComparer : IEqualityComparer<SslCertificate>
            {
                public bool Equals(SslCertificate x, SslCertificate y)
                {
                    return Equals(x.IssuedTo, y.IssuedTo)
                        && Equals(x.IssuedBy, y.IssuedBy)
                        && x.ValidNotBeforeDate.Equals(y.ValidNotBeforeDate)
                        && x.ValidNotAfterDate.Equals(y.ValidNotAfterDate);
                }

                private bool Equals(SslCertificate.DName x, SslCertificate.DName y)
                {
                    if (ReferenceEquals(x, y)) return true;
                    // A null name equals only another null name.
                    if (ReferenceEquals(x, null) || ReferenceEquals(null, y)) return false;

                    return x.GetDName().Equals(y.GetDName());
                }

                public int GetHashCode(SslCertificate obj)
                {
                    // Fields are combined with multiplier 397 inside unchecked, so overflow wraps
                    // instead of throwing.
                    unchecked
                    {
                        var hashCode = this.GetHashCode(obj.IssuedTo);
                        hashCode = (hashCode * 397) ^ this.GetHashCode(obj.IssuedBy);
                        hashCode = (hashCode * 397) ^ obj.ValidNotBeforeDate.GetHashCode();
                        hashCode = (hashCode * 397) ^ obj.ValidNotAfterDate.GetHashCode();

                        return hashCode;
                    }
                }

                private int GetHashCode(SslCertificate.DName dname)
                {
                    return dname.GetDName().GetHashCode();
                }
            }
        }

        #endregion
    }
}
