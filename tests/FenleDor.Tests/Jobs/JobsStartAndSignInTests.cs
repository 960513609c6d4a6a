using System.Linq;
using Android.Content;
using FenleDor.Authorization;
using FenleDor.Configuration;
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
                Assert.IsType<SignInViewModel>(host.Shown);
                host.SignIn("tomas@example.org", "battery staple");
                Assert.IsType<DashboardViewModel>(host.Shown);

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
                host.SignIn("amira@harbourside.example", "");
                Assert.Contains("The email / password you have entered is invalid.", ShownDialog.Text);
                ShownDialog.Press(ShownDialog.Buttons.Single());
                host.SignIn("amira@harbourside.example", "correct horses");
                Assert.Contains("E-mail address or password is incorrect.", ShownDialog.Text);
                ShownDialog.Press(ShownDialog.Buttons.Single());

                ((SignInViewModel)host.Shown).GoogleSignInCommand.Execute(null);
                Assert.Equal(CalvezaConfig.Current.GetOAuthStartUri(AuthenticationProvider.Google), host.StartedActivities.Last().Data.ToString());

                // The provider's page redirects back to the app with a code.
                host.Navigate<SignInViewModel>(SignInViewModel.NavObject.ForOAuthResult(new OAuthWebFlowResult("oauth-code-amira")));
                host.Until(() => host.Shown is SchoolWelcomeViewModel);
            }
        }
    }
}
