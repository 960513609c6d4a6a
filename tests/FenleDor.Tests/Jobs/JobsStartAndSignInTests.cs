using System.Linq;
using Android.Content;
using FenleDor.Authorization;
using FenleDor.Configuration;
using FenleDor.Droid.Views;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Schools;
using Xunit;
using Task = System.Threading.Tasks.Task;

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
                host.RunStartedActivities();

                Assert.IsType<DashboardViewModel>(host.Shown);
                Assert.IsType<CoreView>(host.Top);
            }
        }

        [Fact]
        public async Task Job02_SignInRefusesBadCredentialsAndSignsInThroughTheOAuthWebFlow()
        {
            using (var host = new JobHost())
            {
                Assert.Equal("The email / password you have entered is invalid.", host.SignIn("amira@harbourside.example", "").ErrorMessage);
                Assert.Equal("E-mail address or password is incorrect.", host.SignIn("amira@harbourside.example", "correct horses").ErrorMessage);

                ((SignInViewModel)host.Shown).GoogleSignInCommand.Execute(null);
                Assert.Equal(CalvezaConfig.Current.GetOAuthStartUri(AuthenticationProvider.Google), host.StartedActivities.Last().Data.ToString());

                // The provider's page redirects back to the app with a code.
                await host.NavigateAsync<SignInViewModel>(SignInViewModel.NavObject.ForOAuthResult(new OAuthWebFlowResult("oauth-code-amira")));
                host.Until(() => host.Shown is SchoolWelcomeViewModel);
            }
        }
    }
}
