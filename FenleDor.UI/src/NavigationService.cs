using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using FenleDor.Data;
using FenleDor.Scheduling;
using FenleDor.UI.Presentation;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Schools;
using FenleDor.UI.ViewModels.View;
using FenleDor.UI.ViewModels.Wizards;

namespace FenleDor.UI
{
    /// <summary>
    /// Keeps the back stack in step with navigation and turns the app's presentation hints into
    /// the screens they lead to: sign-in, the user's first screen, dashboard or schedule.
    /// </summary>
    public class NavigationService : MvxNavigationService, INavigationService
    {
        public NavigationService(IMvxViewModelLoader viewModelLoader, IMvxViewDispatcher viewDispatcher, IMvxIoCProvider iocProvider)
            : base(viewModelLoader, viewDispatcher, iocProvider)
        {
        }

        public NavigationBackStack BackStack { get; } = new NavigationBackStack();

        /// <summary>
        /// The first screen of a signed-in user: the school welcome or the welcome wizard until
        /// setup is done, then the dashboard.
        /// </summary>
        public virtual Type GetFirstViewAuthorized(User user)
        {
            if (user.SetupAt == null)
            {
                return user.IsStudentWithManagedSchool ? typeof(SchoolWelcomeViewModel) : typeof(WelcomeWizardViewModel);
            }

            return typeof(DashboardViewModel);
        }

        /// <summary>
        /// The request that shows an agenda entry: the class on its date and time, or the exam.
        /// </summary>
        public MvxViewModelRequest GetRequest(AgendaEntry entry)
        {
            if (entry.Base is ScheduledClass scheduledClass)
            {
                return GetRequest(typeof(ClassViewModel), new ClassViewModel.ScheduledNavObject
                {
                    Guid = scheduledClass.ClassGuid,
                    Date = scheduledClass.Date,
                    TimeGuid = scheduledClass.ClassTime?.Guid ?? Guid.Empty
                });
            }

            return GetRequest(typeof(ExamViewModel), new EntityViewModel<Exam>.NavObject { Guid = entry.BaseGuid });
        }

        /// <summary>
        /// The request that shows a class, task or exam.
        /// </summary>
        public MvxViewModelRequest GetRequest(SubjectDependentEntity entity)
        {
            var type = entity is Class ? typeof(ClassViewModel)
                : entity is Exam ? typeof(ExamViewModel)
                : entity is FenleDor.Data.Task ? typeof(TaskViewModel)
                : throw new NotSupportedException("No screen shows a " + entity.GetType().Name);

            return GetRequest(type, new EntityViewModel<SubjectDependentEntity>.NavObject { Guid = entity.Guid });
        }

        /// <summary>
        /// The navigation object travels as text values, which the view model loader turns back
        /// into the Init parameter.
        /// </summary>
        private static MvxViewModelRequest GetRequest(Type viewModelType, object navObject)
        {
            var request = new MvxViewModelRequest(viewModelType);

            foreach (var property in navObject.GetType().GetProperties())
            {
                var value = property.GetValue(navObject);
                request.ParameterValues[property.Name] = value is DateTime date
                    ? date.ToString("o", CultureInfo.InvariantCulture)
                    : Convert.ToString(value, CultureInfo.InvariantCulture);
            }

            return request;
        }

        public override Task<bool> Navigate(Type viewModelType, object param = null)
        {
            // Pushed first, so the view model finds its entry while it is built.
            BackStack.Push(viewModelType);

            return base.Navigate(viewModelType, param);
        }

        public override Task<bool> Close(IMvxViewModel viewModel)
        {
            BackStack.Pop(viewModel.GetType());

            return base.Close(viewModel);
        }

        public override async Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            switch (hint)
            {
                case AuthorizationChangedPresentationHint changed:
                    BackStack.Clear();
                    return await Navigate(typeof(SignInViewModel), new SignInViewModel.NavObject { Cause = changed.Cause });
                case AuthorizedPresentationHint _:
                case UpgradeCompletePresentationHint _:
                    BackStack.Clear();
                    var state = await IocProvider.Resolve<IAppStateManager>().GetStateAsync();
                    return await Navigate(GetFirstViewAuthorized(state.User));
                case WelcomeWizardCompletedPresentationHint completed:
                    BackStack.Clear();
                    return await Navigate(completed.AddClasses ? typeof(ScheduleViewModel) : typeof(DashboardViewModel));
                case EntityDeletedPresentationHint deleted:
                    return await Close(deleted.ViewModel);
                default:
                    return await base.ChangePresentation(hint);
            }
        }
    }
}
