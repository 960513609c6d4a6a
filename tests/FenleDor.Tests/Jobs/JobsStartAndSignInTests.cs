/*
 * Checks the app's start and sign-in paths through a test host: the launcher after a sign-in,
 * refused credentials, and OAuth sign-in played without a real browser. SignInWith fetches the
 * provider page that the app opened, using an HttpClient, and passes its redirect to OpenInApp.
 * OpenInApp hands that address to the OAuth activity, as Android would.
 */
using System;
using System.Linq;
using System.Net.Http;
using Android.Content;
using FenleDor.Configuration;
using FenleDor.Droid;
using FenleDor.Droid.Activities;
using FenleDor.Droid.Views;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Schools;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsStartAndSignInTests
    {
        [Fact]
        public void Job01_TheLauncherOpensSignInAndAfterwardsTheSignedInUsersDashboard()
        {
            using (var host = new JobHost())
            {
                // A fresh host starts on the sign-in screen.
                Assert.IsType<SignInViewModel>(host.Shown);
                host.SignIn("tomas@example.org", "battery staple");
                Assert.IsType<DashboardViewModel>(host.Shown);

                // The launcher is started again from the application context, which Android allows
                // only with NewTask; for a signed-in user it must skip sign-in and show the
                // dashboard in CoreView.
                host.Application.StartActivity(new Intent(host.Application, typeof(LauncherView)).AddFlags(ActivityFlags.NewTask));
                host.Settle();

                Assert.IsType<DashboardViewModel>(host.Shown);
                Assert.IsType<CoreView>(host.Top);
            }
        }

        [Fact]
        public void Job02_SignInRefusesBadCredentialsAndSignsInThroughTheOAuthWebFlow()
        {
            using (var host = new JobHost())
            {
                // An empty password is refused with one message and a wrong one with another; each
                // dialog has a single button that closes it.
                host.SignIn("amira@harbourside.example", "");
                Assert.Contains("The email / password you have entered is invalid.", ShownDialog.Text);
                ShownDialog.Press(ShownDialog.Buttons.Single());
                host.SignIn("amira@harbourside.example", "correct horses");
                Assert.Contains("E-mail address or password is incorrect.", ShownDialog.Text);
                ShownDialog.Press(ShownDialog.Buttons.Single());

                SignInWith(host, Resource.Id.facebookSignInButton, "nobody@example.org");
                // The named account is not linked to the provider account, so the flow ends in an
                // error dialog.
                host.Until(() => ShownDialog.Text?.Contains("Error: No FenleDor account is linked to this facebook account.") == true);

                // A code that expired on its way back is refused.
                OpenInApp(host, CalvezaConfig.Current.OAuthEndUri + "?code=expired-code");
                host.Until(() => ShownDialog.Text?.Contains("This sign-in code is not valid.") == true);

                SignInWith(host, Resource.Id.googleSignInButton, "amira@harbourside.example");
                // A linked account signs in and goes on to the school welcome screen.
                host.Until(() => host.Shown is SchoolWelcomeViewModel);
            }
        }

        /// <summary>
        /// Taps the provider's button on the sign-in screen, then plays the browser: on the page
        /// that the app opened the user names the account, and the page's redirect goes back to
        /// the app.
        /// </summary>
        private static void SignInWith(JobHost host, int button, string account)
        {
            host.Tap(button);

            // Redirects are not followed, so the response keeps the Location that would send the
            // browser back to the app.
            using (var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                // The last started activity is the browser opened on the provider page. The
                // account is appended as login_hint after an ampersand, so that address must
                // already carry a query.
                var page = host.Await(() => browser.GetAsync(host.StartedActivities.Last().Data + "&login_hint=" + Uri.EscapeDataString(account)));
                OpenInApp(host, page.Headers.Location.ToString());
            }
        }

        /// <summary>
        /// Android hands a redirect to the app's OAuth end address to the activity that catches it.
        /// </summary>
        private static void OpenInApp(JobHost host, string uri)
        {
            // The intent targets the OAuth activity by class, and Settle lets it finish with the
            // code before the caller checks the result.
            host.Application.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri)).SetClass(host.Application, typeof(OAuthAuthenticatorActivity)).AddFlags(ActivityFlags.NewTask));
            host.Settle();
        }
    }
}
