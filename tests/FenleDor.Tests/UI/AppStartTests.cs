/*
 * Starts the app through the registered IMvxAppStart on a UiHost and checks which screen comes
 * first. With no user it is sign-in. A signed-in user goes to the dashboard once setup is done,
 * and otherwise to the welcome wizard or, for a managed school, the school welcome. An outdated
 * stored version leads to the upgrade screen, a forced-update setting leads to the force-update
 * screen ahead of it, and a search hint shows results only to a set-up user.
 */
using System;
using System.Linq;
using System.Threading;
using FenleDor.Data;
using FenleDor.UI;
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
        /// <summary>
        /// Runs the app start and returns the host's ShownType afterwards.
        /// </summary>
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
                // A null setup time means a user who has not finished setup.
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
                // A stored version older than the app requires an upgrade, even for a set-up user.
                host.Storage.AddOrUpdateSetting("APP_VERSION", "0.0.1");

                Assert.Equal(typeof(UpgradeViewModel), Start(host));
            }

            using (var host = new UiHost())
            {
                host.Storage.AddOrUpdateSetting("APP_VERSION", "0.0.1");
                // The minimum of 99.0 is above any installed version, so the update is forced;
                // with no user signed in, this screen still comes first.
                host.Storage.AddOrUpdateSetting("FORCE_UPDATE_APP_VERSION", JObject.FromObject(new { minimum_version = "99.0", deadline = DateTime.Today }));

                Assert.Equal(typeof(ForceUpdateViewModel), Start(host));
            }
        }

        [Fact]
        public async Task ASearchFromOutsideTheAppShowsItsResultsToASetUpUserOnly()
        {
            var hint = new SearchQueryHint(AppStartMode.Search, "Maths");

            using (var host = new UiHost())
            {
                await host.SignedInUserAsync(null);
                // A user without setup goes to the welcome wizard even when started with a search.
                Mvx.IoCProvider.Resolve<IMvxAppStart>().Start(hint);

                Assert.Equal(typeof(WelcomeWizardViewModel), host.ShownType);
            }

            using (var host = new UiHost(buildViewModels: true))
            {
                User.Current = await host.SignedInUserAsync(DateTime.UtcNow);
                var subject = new Subject { Name = "Maths", Color = "green" };
                await Mvx.IoCProvider.Resolve<ISubjectRepository>().AddOrUpdateAsync(subject);
                await Mvx.IoCProvider.Resolve<IExamRepository>().AddOrUpdateAsync(new Exam { Module = "Mock", Date = DateTime.Today.AddDays(1), Duration = 60, SubjectGuid = subject.Guid });

                Mvx.IoCProvider.Resolve<IMvxAppStart>().Start(hint);

                // The search screen is read from the last request, which must carry a built
                // instance.
                var search = Assert.IsType<SearchViewModel>(((MvxViewModelInstanceRequest)host.Shown.Last()).ViewModelInstance);
                // Items fill in the background, so the check polls for up to ten seconds until
                // there is exactly one.
                Assert.True(SpinWait.SpinUntil(() => search.Items.Count == 1, TimeSpan.FromSeconds(10)));
                Assert.Equal("Maths", search.QueryText);
            }
        }
    }
}
