/*
 * Drives the app's NavigationService through a UiHost and checks two things: what it leaves on its
 * back stack, and what it hands to the host as recorded screen requests and presentation hints.
 * The first test walks through plain navigations and then an entity-deleted hint. The second
 * follows a session expiry to sign-in, with real view models built. The third follows the path
 * from authorization through the welcome wizard. Each test owns its host in a using block, because
 * the host resets the shared MvvmCross singletons when it is created and when it is disposed.
 */
using System;
using System.Linq;
using FenleDor.Authorization;
using FenleDor.UI;
using FenleDor.UI.Presentation;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Calendar;
using FenleDor.UI.ViewModels.Input;
using MvvmCross;
using MvvmCross.ViewModels;
using Xunit;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Tests.UI
{
    public class NavigationTests
    {
        [Fact]
        public async Task BackStackFollowsEachScreensPushMode()
        {
            using (var host = new UiHost())
            {
                var navigation = host.Navigation;
                var backStack = navigation.BackStack;

                await navigation.Navigate(typeof(CalendarWeekViewModel));
                await navigation.Navigate(typeof(CalendarMonthViewModel));
                // The week view is not kept on the back stack once the month view follows it.
                Assert.Null(backStack.Peek(typeof(CalendarWeekViewModel)));

                await navigation.Navigate(typeof(TasksViewModel));
                await navigation.Navigate(typeof(ClassTimeInputViewModel));
                // Tasks stays on the back stack under the name "Tasks", but the class-time input
                // screen that follows is not pushed.
                Assert.Equal("Tasks", backStack.Peek(typeof(TasksViewModel)).Name);
                Assert.Null(backStack.Peek(typeof(ClassTimeInputViewModel)));

                await navigation.Navigate(typeof(ForceUpdateViewModel));
                // Navigating to the force-update screen drops the tasks entry yet keeps the month
                // view.
                Assert.Null(backStack.Peek(typeof(TasksViewModel)));
                Assert.NotNull(backStack.Peek(typeof(CalendarMonthViewModel)));

                var screen = new ForceUpdateViewModel(host);
                await navigation.ChangePresentation(EntityDeletedPresentationHint.ForEntity(new object(), screen));
                Assert.Null(backStack.Peek(typeof(ForceUpdateViewModel)));
                // The deleted entity's screen leaves the back stack, and the host gets a close
                // hint for that same instance. Hints.Single also proves the earlier navigations
                // recorded no hints at all.
                Assert.Same(screen, Assert.IsType<MvxClosePresentationHint>(host.Hints.Single()).ViewModelToClose);
            }
        }

        [Fact]
        public async Task SignOutLeadsToSignInWhichIsInitialisedWithTheCauseAndStarted()
        {
            using (var host = new UiHost(buildViewModels: true))
            {
                var user = await host.SignedInUserAsync(DateTime.UtcNow);
                host.Navigation.BackStack.Push(typeof(TasksViewModel));

                await host.Navigation.ChangePresentation(new AuthorizationChangedPresentationHint(AuthStatusChangeCause.SessionExpired));

                // With buildViewModels the request carries the constructed sign-in instance, so
                // its error message and user can be read directly.
                var signIn = Assert.IsType<SignInViewModel>(((MvxViewModelInstanceRequest)host.Shown.Last()).ViewModelInstance);
                Assert.StartsWith("For security a session only lasts", signIn.ErrorMessage);
                Assert.Null(host.Navigation.BackStack.Peek(typeof(TasksViewModel)));

                // The sign-in screen loads the user after it starts, so this polls up to 100 times
                // at 20 ms, about two seconds, before comparing ids.
                for (var i = 0; i < 100 && signIn.User == null; i++) await Task.Delay(20);
                Assert.Equal(user.Id, signIn.User.Id);
            }
        }

        [Fact]
        public async Task AfterSignInAndWelcomeTheUsersScreenFollows()
        {
            using (var host = new UiHost())
            {
                var user = await host.SignedInUserAsync(null);
                (await Mvx.IoCProvider.Resolve<IAppStateManager>().GetStateAsync()).SetUser(user);

                await host.Navigation.ChangePresentation(new AuthorizedPresentationHint());
                Assert.Equal(typeof(FenleDor.UI.ViewModels.Wizards.WelcomeWizardViewModel), host.ShownType);

                await host.Navigation.ChangePresentation(new WelcomeWizardCompletedPresentationHint { AddClasses = true });
                // Completing the wizard with AddClasses opens the schedule, while skipping it
                // below opens the dashboard.
                Assert.Equal(typeof(ScheduleViewModel), host.ShownType);

                await host.Navigation.ChangePresentation(new WelcomeWizardCompletedPresentationHint { Skipped = true });
                Assert.Equal(typeof(DashboardViewModel), host.ShownType);
            }
        }
    }
}
