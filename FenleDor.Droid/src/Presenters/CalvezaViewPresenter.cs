using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using FenleDor.Droid.Views;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Schools;

namespace FenleDor.Droid.Presenters
{
    /// <summary>
    /// Shows each view model in the view that names it: an activity, a dialog fragment marked
    /// [MvxDialogFragmentPresentation], or a fragment (dashboard, calendar, tasks, exams, schedule,
    /// search, settings), which goes into <see cref="CoreView"/>. The navigation service turns the
    /// app's presentation hints into navigation: sign-out (AuthorizationChanged) to sign-in,
    /// sign-in, upgrade and welcome (Authorized, UpgradeComplete, WelcomeWizardCompleted) to the
    /// user's first screen after clearing its back stack, a deletion (EntityDeleted) to closing
    /// the screen. So the start screens (sign-in, the welcome screens, upgrade, forced update),
    /// and CoreView when one of them is in front, start a new task: Back cannot return to the
    /// screens before.
    /// </summary>
    public class CalvezaViewPresenter : MvxAndroidViewPresenter
    {
        private static readonly Type[] StartViewModelTypes =
        {
            typeof(ForceUpdateViewModel),
            typeof(UpgradeViewModel),
            typeof(SignInViewModel),
            typeof(WelcomeViewModel),
            typeof(SchoolWelcomeViewModel)
        };

        protected override Task<bool> ShowActivity(Type viewType, MvxViewModelRequest request)
        {
            if (!StartViewModelTypes.Contains(request.ViewModelType)) return base.ShowActivity(viewType, request);

            return StartNewTask(ViewsContainer.GetIntentFor(request));
        }

        /// <summary>
        /// The request goes to CoreView in its intent: an existing CoreView comes to the front and
        /// shows it (it is single-top), otherwise a new one starts.
        /// </summary>
        protected override Task<bool> ShowFragment(Type viewType, MvxViewModelRequest request)
        {
            var intent = ViewsContainer.GetIntentFor(request).SetClass(Application.Context, typeof(CoreView));
            var activity = LifetimeMonitor.Activity;

            if (StartViewModelTypes.Contains((activity as IMvxView)?.ViewModel?.GetType())) return StartNewTask(intent);

            intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);

            if (activity == null)
            {
                Application.Context.StartActivity(intent.AddFlags(ActivityFlags.NewTask));
            }
            else
            {
                activity.StartActivity(intent);
            }

            return Task.FromResult(true);
        }

        private static Task<bool> StartNewTask(Intent intent)
        {
            Application.Context.StartActivity(intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask));
            return Task.FromResult(true);
        }
    }
}
