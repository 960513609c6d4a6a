/*
 * Serves as the shared base for the app's MvvmCross view models. Services are resolved lazily from
 * the IoC container, messenger subscriptions are registered through On with their tokens kept, and
 * commands route entities and screen names to the navigation service. The constructor reads the
 * network state, subscribes to connectivity and sync messages on the main thread, and then lets
 * subclasses add their own through SubscribeToMessages. Start loads the app state and user first,
 * then awaits the subclass StartAsync, and marks the view model loaded only when that returns
 * true. Sync and network messages update IsOnline, IsBusy and User before the matching virtual
 * hook runs.
 */
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Exceptions;
using MvvmCross.Messaging;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using FenleDor.Data;
using FenleDor.Diagnostics;
using FenleDor.Globalization;
using FenleDor.Messaging;
using FenleDor.Net;
using FenleDor.Reminders;
using FenleDor.Scheduling;
using FenleDor.Sync;
using FenleDor.UI.Analytics;
using FenleDor.UI.Configuration;
using FenleDor.UI.Extensions;
using FenleDor.UI.Models;
using FenleDor.UI.Services;
using FenleDor.UI.ViewModels.Input;
using FenleDor.UI.ViewModels.View;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.UI.ViewModels.Base
{
    public abstract class BaseViewModel : MvxViewModel, ILoaded
    {
        /// <summary>
        /// Holds every token returned by the messenger. MvvmCross drops a subscription once its
        /// token is garbage collected, so keeping the tokens here keeps the handlers alive as long
        /// as this view model lives.
        /// </summary>
        private readonly List<MvxSubscriptionToken> _messengerTokens = new List<MvxSubscriptionToken>();

        private IAnalyticsService _analytics;
        /// <summary>
        /// Each service property resolves on first access and caches the instance in its field, so
        /// later reads reuse it. Analytics, Messenger and BugReporter use GetSingleton, while
        /// Catalog, DialogService and NavigationService use Resolve.
        /// </summary>
        protected IAnalyticsService Analytics { get { return _analytics ?? (_analytics = Mvx.IoCProvider.GetSingleton<IAnalyticsService>()); } }

        private ICatalog _catalog;
        protected ICatalog Catalog { get { return _catalog ?? (_catalog = Mvx.IoCProvider.Resolve<ICatalog>()); } }

        private IMvxMessenger _messenger;
        protected IMvxMessenger Messenger { get { return _messenger ?? (_messenger = Mvx.IoCProvider.GetSingleton<IMvxMessenger>()); } }

        private IBugReporter _bugReporter;
        protected IBugReporter BugReporter { get { return _bugReporter ?? (_bugReporter = Mvx.IoCProvider.GetSingleton<IBugReporter>()); } }

        private IDialogService _dialogService;
        protected IDialogService DialogService { get { return _dialogService ?? (_dialogService = Mvx.IoCProvider.Resolve<IDialogService>()); } }

        private INavigationService _navigationService;

        protected INavigationService NavigationService
        {
            get { return _navigationService ?? (_navigationService = Mvx.IoCProvider.Resolve<INavigationService>()); }
        }

        /// <summary>
        /// Called from the base constructor, so an override runs before the derived class's own
        /// constructor body. It should only register handlers through On and not use fields that
        /// the derived constructor sets.
        /// </summary>
        protected virtual void SubscribeToMessages(IMvxMessenger messenger) { }

        /// <summary>
        /// Picks the thread a handler runs on; CurrentThread delivers on whichever thread publishes
        /// the message.
        /// </summary>
        protected enum Thread
        {
            CurrentThread,
            MainThread,
            ThreadPoolThread
        }

        /// <summary>
        /// Registers a synchronous handler on the chosen thread and keeps its token.
        /// </summary>
        protected void On<TMessage>(Action<TMessage> deliveryAction, Thread thread = Thread.CurrentThread) where TMessage : MvxMessage
        {
            switch (thread)
            {
                case Thread.MainThread:
                    _messengerTokens.Add(this.Messenger.SubscribeOnMainThread(deliveryAction));
                    return;
                case Thread.ThreadPoolThread:
                    _messengerTokens.Add(this.Messenger.SubscribeOnThreadPoolThread(deliveryAction));
                    return;
                default:
                    _messengerTokens.Add(this.Messenger.Subscribe(deliveryAction));
                    return;
            }
        }

        /// <summary>
        /// Async handlers always run on a thread pool thread. A continuation watches the returned
        /// task: when it faults, the first inner exception is logged and sent to the bug reporter,
        /// with the view model and message type names as context.
        /// </summary>
        protected void On<TMessage>(Func<TMessage, Task> deliveryAction) where TMessage : MvxMessage
        {
            _messengerTokens.Add(
                this.Messenger.SubscribeOnThreadPoolThread<TMessage>(
                    message => deliveryAction(message).ContinueWith(
                        task =>
                        {
                            if (task.IsFaulted)
                            {
                                var innerEx = task.Exception?.InnerException;
                                Mvx.IoCProvider.Resolve<ILoggerProvider>().CreateLogger(this.GetType().Name).LogError("Caught exception during handling " + typeof(TMessage).Name + ": " + innerEx.ToLongString());
                                this.BugReporter.Send(innerEx, context: new List<String>
                                {
                                    GetType().Name,
                                    typeof(TMessage).Name
                                });
                            }
                        })));
        }

        private bool _isBusy;

        public bool IsBusy
        {
            get { return _isBusy; }
            protected set
            {
                // SetProperty compares by reference, and two boxed bools are never the same
                // object. Without this check, every assignment would raise PropertyChanged.
                if (_isBusy == value) { return; }

                SetProperty(ref _isBusy, value);
            }
        }

        private bool _isOnline;

        public bool IsOnline
        {
            get { return _isOnline; }
            private set
            {
                // Same guard as IsBusy, for the same reason.
                if (_isOnline == value) { return; }

                SetProperty(ref _isOnline, value);
            }
        }

        private User _user;

        public User User
        {
            get { return _user; }
            private set
            {
                // Equals lets a User type with its own equality skip notification for an equal
                // value; otherwise it falls back to reference comparison.
                if (Equals(_user, value)) { return; }

                _user = value;
                RaisePropertyChanged(() => User);
            }
        }

        private IAppState _appState;

        protected IAppState AppState
        {
            get { return _appState; }
            private set
            {
                if (Equals(_appState, value)) { return; }

                _appState = value;
                RaisePropertyChanged(() => AppState);
            }
        }

        #region Commands

        private MvxAsyncCommand<object> _viewEntityCommand;

        public ICommand ViewEntityCommand
        {
            // Each command is created on first read and cached, so bindings always get the same
            // instance.
            get { return _viewEntityCommand ?? (_viewEntityCommand = new MvxAsyncCommand<object>(ViewEntity)); }
        }

        private MvxAsyncCommand<ScheduledClass> _viewScheduledClassCommand;

        public ICommand ViewScheduledClassCommand
        {
            get { return _viewScheduledClassCommand ?? (_viewScheduledClassCommand = new MvxAsyncCommand<ScheduledClass>(ViewScheduledClass)); }
        }

        private MvxAsyncCommand<BaseUserEntity> _editEntityCommand;

        public ICommand EditEntityCommand
        {
            get { return _editEntityCommand ?? (_editEntityCommand = new MvxAsyncCommand<BaseUserEntity>(EditEntity)); }
        }

        private MvxAsyncCommand<string> _navigateCommand;

        public ICommand NavigateCommand
        {
            get { return _navigateCommand ?? (_navigateCommand = new MvxAsyncCommand<string>(Navigate)); }
        }

        private MvxAsyncCommand _closeCommand;

        public ICommand CloseCommand
        {
            // Closes this view model through the navigation service, the same as GoBack.
            get { return _closeCommand ?? (_closeCommand = new MvxAsyncCommand(() => NavigationService.Close(this))); }
        }

        #endregion

        #region View entities

        /// <summary>
        /// Wrappers implementing IModel are unwrapped to their Base entity first, so a wrapper and
        /// its raw entity open the same screen. Class, Task and Exam map to their view models, and
        /// any other type throws NotSupportedException. The Guid is read through a cast to
        /// SubjectDependentEntity.
        /// </summary>
        protected async Task ViewEntity(object e)
        {
            var modelObj = e as IModel;

            if (modelObj != null)
            {
                e = modelObj.Base;
            }

            Type type;
            if (e is Class)
            {
                type = typeof(ClassViewModel);
            }
            else if (e is FenleDor.Data.Task)
            {
                type = typeof(TaskViewModel);
            }
            else if (e is Exam)
            {
                type = typeof(ExamViewModel);
            }
            else
            {
                throw new NotSupportedException("Given type is not yet supported, you have some work to do!");
            }

            await NavigationService.Navigate(type, new EntityViewModel<SubjectDependentEntity>.NavObject
            {
                Guid = ((SubjectDependentEntity)e).Guid
            });
        }

        protected async Task ViewScheduledClass(ScheduledClass sc)
        {
            // The class Guid and date are always set. TimeGuid is set only when the occurrence has
            // a class time; otherwise it keeps its default.
            var navObj = new ClassViewModel.ScheduledNavObject
            {
                Guid = sc.ClassGuid,
                Date = sc.Date
            };

            if (sc.ClassTime != null)
            {
                navObj.TimeGuid = sc.ClassTime.Guid;
            }

            await ShowViewModel<ClassViewModel>(navObj);
        }

        #endregion

        #region Edit entities

        /// <summary>
        /// Maps Subject, Class, Task and Exam to their input view models and passes only the entity
        /// Guid; any other type throws NotSupportedException. The checks run in order, so the first
        /// matching branch decides the screen.
        /// </summary>
        protected async Task EditEntity<T>(T e) where T : BaseUserEntity
        {
            Type type;

            if (e is Subject)
            {
                type = typeof(SubjectInputViewModel);
            }
            else if (e is Class)
            {
                type = typeof(ClassInputViewModel);
            }
            else if (e is FenleDor.Data.Task)
            {
                type = typeof(TaskInputViewModel);
            }
            else if (e is Exam)
            {
                type = typeof(ExamInputViewModel);
            }
            else
            {
                throw new NotSupportedException(String.Format("Given type '{0}' is not yet supported, you have some work to do!", typeof(T)));
            }

            await NavigationService.Navigate(type, new SchedulableInputViewModel<Class>.NavObject
            {
                Guid = e.Guid
            });
        }

        #endregion

        /// <summary>
        /// The screen is found by naming convention. For example, "Settings" resolves to
        /// FenleDor.UI.ViewModels.SettingsViewModel. Type.GetType without an assembly name only
        /// searches the calling assembly and mscorlib, so the view model must live in this
        /// assembly.
        /// </summary>
        private async Task Navigate(string viewName)
        {
            var vmType = Type.GetType("FenleDor.UI.ViewModels." + viewName + "ViewModel");
            // Type.GetType matches case-sensitively by default. For example, "settings" does not
            // find SettingsViewModel and ends in this exception.
            if (vmType == null) throw new Exception("Could not find view with name " + viewName + "ViewModel");

            await NavigationService.Navigate(vmType);
        }

        /// <summary>
        /// A thin wrapper over the navigation service; the overload below also passes
        /// parameterBundle as the navigation parameter.
        /// </summary>
        protected async Task ShowViewModel<TViewModel>() where TViewModel : IMvxViewModel
        {
            await NavigationService.Navigate<TViewModel>();
        }

        protected async Task ShowViewModel<TViewModel>(object parameterBundle) where TViewModel : IMvxViewModel
        {
            await NavigationService.Navigate(typeof(TViewModel), parameterBundle);
        }

        private bool _isLoaded;

        /// <summary>
        /// Whether the ViewModel has load some data etc. and
        /// thus is "loaded".
        /// </summary>
        public virtual bool IsLoaded
        {
            get { return _isLoaded; }
            // Start sets this to true once StartAsync returns true, so subclasses can tell a first
            // load from a later reload.
            protected set
            {
                if (_isLoaded == value) { return; }

                _isLoaded = value;
                RaisePropertyChanged(() => IsLoaded);
            }
        }

        public void GoBack()
        {
            NavigationService.Close(this);
        }

        private NavigationBackStack.Entry _navigationEntry;

        protected NavigationBackStack.Entry NavigationEntry
        {
            // The constructor already stores the back stack entry, so this lookup only runs again
            // when that first Peek returned null.
            get { return _navigationEntry ?? (_navigationEntry = Mvx.IoCProvider.Resolve<INavigationService>().BackStack.Peek(this.GetType())); }
        }

        protected BaseViewModel()
        {
            // Takes the current network state so IsOnline is correct before the first connectivity
            // message arrives.
            this.IsOnline = Mvx.IoCProvider.GetSingleton<INetworkProvider>().IsOnline;

            this.On<ProxyEventMessage<NetworkConnectivityChangedEventArgs>>(this.NetworkProviderOnConnectivityChanged, Thread.MainThread);
            this.On<ProxyEventMessage<SyncStatusChangedEventArgs>>(this.SyncServiceOnStatusChanged, Thread.MainThread);
            this.On<ProxyEventMessage<SyncCompletedEventArgs>>(this.SyncServiceOnCompleted, Thread.MainThread);
            this.On<ProxyEventMessage<SyncErrorEventArgs>>(this.SyncServiceOnError, Thread.MainThread);

            // Runs after the base subscriptions are in place. The _messengerTokens list already
            // exists here, because field initializers run before any constructor body.
            this.SubscribeToMessages(this.Messenger);

            this._navigationEntry = Mvx.IoCProvider.Resolve<INavigationService>().BackStack.Peek(GetType());
        }

        public override void Start()
        {
            base.Start();
            // The startup task is not awaited; its continuation handles the outcome. On failure,
            // the first inner exception is reported, logged and rethrown. On success, IsLoaded
            // becomes true only when StartAsync returned true, so the default StartAsync leaves it
            // false.
            this.StartAsyncCore().ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    var innerEx = t.Exception?.InnerException;

                    this.BugReporter.Send(innerEx, context: new List<String>
                    {
                        "ViewModelStart",
                        GetType().Name
                    });

                    Mvx.IoCProvider.Resolve<ILoggerProvider>().CreateLogger(this.GetType().Name).LogError("Caught exception during " + this.GetType().Name + ".Start: " + innerEx.ToLongString());
                    throw innerEx;
                }

                if (t.Result)
                {
                    this.IsLoaded = true;
                }
            });
        }

        private async Task<bool> StartAsyncCore()
        {
            // App state and User are loaded before StartAsync runs, so overrides can read them.
            this.AppState = await Mvx.IoCProvider.Resolve<IAppStateManager>().GetStateAsync();
            this.User = this.AppState.User;

            return await this.StartAsync();
        }

        protected virtual Task<bool> StartAsync()
        {
            // Returning false keeps IsLoaded false; overrides that load data return true.
            return Task.FromResult(false);
        }

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] String propertyName = null)
        {
            // Compares by reference. For value types both sides are boxed into distinct objects,
            // so this always assigns and raises; equal strings held in separate instances also
            // raise. Callers that need value equality check first, as IsBusy does.
            if (object.ReferenceEquals(storage, value)) return false;
            storage = value;
            this.RaisePropertyChanged(propertyName);
            return true;
        }

        protected Task InvokeOnMainThreadAsync(Action action)
        {
            // Wraps the action in a function returning true so both overloads share one path; the
            // true result is never read.
            return InvokeOnMainThreadAsync(() =>
            {
                action();
                return true;
            });
        }

        protected Task InvokeOnMainThreadAsync<T>(Func<T> action)
        {
            // Bridges the main-thread callback to a task. The result, or any exception thrown on
            // the main thread, is stored in tcs, so an awaiting caller sees the exception instead
            // of it escaping on the UI thread.
            var tcs = new TaskCompletionSource<T>();

            this.InvokeOnMainThread(() =>
            {
                try
                {
                    tcs.SetResult(action());
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                }
            });

            return tcs.Task;
        }

        private void NetworkProviderOnConnectivityChanged(ProxyEventMessage<NetworkConnectivityChangedEventArgs> msg)
        {
            // IsOnline is updated before the hook, so overrides read the new value.
            this.IsOnline = msg.Args.IsOnline;
            this.OnNetworkConnectivityChanged(msg.Args.IsOnline, msg.Args.CanUseConnection);
        }

        private void SyncServiceOnStatusChanged(ProxyEventMessage<SyncStatusChangedEventArgs> msg)
        {
            // Busy only while the status is Starting; any other status clears it. For example,
            // Starting followed by a later status gives true, then false.
            this.IsBusy = msg.Args.NewStatus == SyncStatus.Starting;
            this.OnSyncStatusChanged(msg.Args);
        }

        private void SyncServiceOnCompleted(ProxyEventMessage<SyncCompletedEventArgs> msg)
        {
            var args = msg.Args;

            // The local User and the stored app state are replaced only when the sync changed the
            // user; the hook runs in both cases.
            if (args.UserModified)
            {
                this.User = args.User;
                this.AppState.SetUser(args.User);
            }

            this.OnSyncCompleted(args);
        }

        private void SyncServiceOnError(ProxyEventMessage<SyncErrorEventArgs> msg)
        {
            this.OnSyncError(msg.Args);
        }

        #region Notifiable virtual methods

        /// <summary>
        /// These hooks are called after the base has updated its own state; the defaults do
        /// nothing.
        /// </summary>
        protected virtual void OnNetworkConnectivityChanged(Boolean isOnline, Boolean canUseConnection) { }

        protected virtual void OnSyncStatusChanged(SyncStatusChangedEventArgs e) { }

        protected virtual void OnSyncCompleted(SyncCompletedEventArgs e) { }

        protected virtual void OnSyncError(SyncErrorEventArgs e) { }

        #endregion
    }
}
