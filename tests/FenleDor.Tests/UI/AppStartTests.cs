using System;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Schools;
using FenleDor.UI.ViewModels.Wizards;
using MvvmCross;
using MvvmCross.ViewModels;
using Newtonsoft.Json.Linq;
using Xunit;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Tests.UI
{
    public class AppStartTests
    {
        private static Type Start(UiHost host)
        {
            Mvx.IoCProvider.Resolve<IMvxAppStart>().Start();
            return host.ShownType;
        }

        [Fact]
        public void WithoutAUserSignInComesFirst()
        {
            using (var host = new UiHost())
            {
                Assert.Equal(typeof(SignInViewModel), Start(host));
            }
        }

        [Theory]
        [InlineData(true, false, typeof(DashboardViewModel))]
        [InlineData(false, false, typeof(WelcomeWizardViewModel))]
        [InlineData(false, true, typeof(SchoolWelcomeViewModel))]
        public async Task ASignedInUserGoesToSetupUntilItIsDone(bool setUp, bool managedSchool, Type expected)
        {
            using (var host = new UiHost())
            {
                await host.SignedInUserAsync(setUp ? DateTime.UtcNow : (DateTime?)null, managedSchool);

                Assert.Equal(expected, Start(host));
            }
        }

        [Fact]
        public async Task ForcedUpdateComesBeforeTheUpgradeAndTheUpgradeBeforeTheUser()
        {
            using (var host = new UiHost())
            {
                await host.SignedInUserAsync(DateTime.UtcNow);
                host.Storage.AddOrUpdateSetting("APP_VERSION", "0.0.1");

                Assert.Equal(typeof(UpgradeViewModel), Start(host));
            }

            using (var host = new UiHost())
            {
                host.Storage.AddOrUpdateSetting("APP_VERSION", "0.0.1");
                host.Storage.AddOrUpdateSetting("FORCE_UPDATE_APP_VERSION", JObject.FromObject(new { minimum_version = "99.0", deadline = DateTime.Today }));

                Assert.Equal(typeof(ForceUpdateViewModel), Start(host));
            }
        }
    }
}
