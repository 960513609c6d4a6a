/*
 * Runs the sign-in screen: email and password sign-in, OAuth sign-in through an external browser
 * flow, and handling of an Apple ID result, ending in local setup for the signed-in user. Each
 * path that contacts the server first records the stored user, holds a busy flag during the call,
 * and on success calls OnAuthorized, which wipes local data for a different account, records the
 * user in app state, switches to the authorized presentation and starts a sync. An OAuth result
 * arrives through NavObject in Init and is handled in StartAsync. Failures become ErrorMessage
 * text, and sign-in command availability follows IsOnline and SigningIn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Exceptions;
using MvvmCross.ViewModels;
using FenleDor.Authorization;
using FenleDor.Configuration;
using FenleDor.Data;
using FenleDor.Data.Annotations;
using FenleDor.Data.Store;
using FenleDor.Data.Validation;
using FenleDor.Diagnostics;
using FenleDor.Extensions;
using FenleDor.Net;
using FenleDor.UI.Analytics;
using FenleDor.UI.Bootstrap;
using FenleDor.UI.Extensions;
using FenleDor.UI.Helpers;
using FenleDor.UI.Presentation;
using FenleDor.UI.Tasks;
using FenleDor.UI.ViewModels.Base;
using FenleDor.Services;
using FenleDor.Sync;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.UI.ViewModels
{
    [Screen(BackStackPushMode = NavigationBackStackPushMode.ReplaceOnPush)]
    public sealed class SignInViewModel : BaseViewModel
    {
        /// <summary>
        /// Shared category for every analytics event sent from this screen.
        /// </summary>
        private const string AnalyticsCategory = "Sign In";

        private readonly IUserStore _userStore;
        private readonly IAnalyticsService _analyticsService;
        private readonly INetworkProvider _networkProvider;
        private readonly IAuthorizationService _authService;
        private readonly ITaskProvider _taskProvider;
        private readonly IForceUpdateService _forceUpdateService;
        
        /// <summary>
        /// Stored user captured just before each authorization request; OnAuthorized compares it
        /// with the returned user to decide whether local data must be wiped.
        /// </summary>
        private User _previousUser;
        /// <summary>
        /// Set by Init from the navigation parameter and consumed in StartAsync; null when the
        /// screen was not opened with an OAuth code or error.
        /// </summary>
        private OAuthWebFlowResult _oAuthWebFlowResult;

        /// <summary>
        /// HandleAuthException chooses between the first two texts by whether the network provider
        /// reports being online; the third covers any other failure it handles.
        /// </summary>
        public const string NoInternetErrorText = "You don’t appear to be connected to the internet at the moment, you’ll need to connect before you can sign in.";
        public const string ServiceUnavailableText = "We couldn't reach FenleDor's servers. This may be caused by being connected to a WiFi hotspot that requires T&Cs to be accepted.";
        public const string UnexpectedErrorText = "An unexpected error occurred, please check your internet connection and try again.";

        private string _errorMessage;
        public string ErrorMessage
        {
            get => _errorMessage;

            set
            {
                // Ordinal comparison means only an exact change raises ErrorMessage; null and an
                // empty string count as different values.
                if (string.Equals(_errorMessage, value, StringComparison.Ordinal)) return;

                _errorMessage = value;

                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        private bool _signingIn;
        public bool SigningIn
        {
            get => _signingIn;

            set
            {
                // Busy flag shared by every sign-in path; its change notification passes through
                // InterceptRaisePropertyChanged, which re-evaluates whether the sign-in commands
                // can execute.
                if (_signingIn == value) return;
                _signingIn = value;

                RaisePropertyChanged(() => SigningIn);
            }
        }

        private bool _showEmailSignIn;
        public bool ShowEmailSignIn
        {
            get => _showEmailSignIn;

            set
            {
                if (_showEmailSignIn == value) return;
                _showEmailSignIn = value;

                // Raises a change for the toggle command as well as for the flag, so bindings on
                // either are refreshed after a toggle.
                RaisePropertyChanged(() => ToggleEmailSignInCommand);
                RaisePropertyChanged(() => ShowEmailSignIn);
            }
        }

        private string _calvezaEmail;
        /// <summary>
        /// Both credential properties are checked through ValidationContext in
        /// PerformFenleDorSignIn. The email pattern is not anchored, so any text that contains a
        /// matching address passes.
        /// </summary>
        [Required]
        [Regex(@"(\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*)")]
        public string CalvezaEmail
        {
            get => _calvezaEmail;

            set
            {
                if (string.Equals(_calvezaEmail, value, StringComparison.Ordinal)) return;

                SetProperty(ref _calvezaEmail, value);
            }
        }

        private string _calvezaPassword;
        [Required]
        public string CalvezaPassword
        {
            get => _calvezaPassword;

            set
            {
                if (string.Equals(_calvezaPassword, value, StringComparison.Ordinal)) return;

                SetProperty(ref _calvezaPassword, value);
            }
        }

        private bool _credentialsSigningIn;
        public bool CredentialsSigningIn
        {
            get => _credentialsSigningIn;

            // The setter is private, so only the credentials path drives this flag, and every
            // change is mirrored into SigningIn so the sign-in commands also follow it; setting it
            // false clears SigningIn too.
            private set
            {
                SetProperty(ref _credentialsSigningIn, value);
                SigningIn = value;
            }
        }

        private MvxCommand _googleSignInCommand;
        public ICommand GoogleSignInCommand
        {
            get
            {
                // Command.Create receives the backing field by ref; InterceptRaisePropertyChanged
                // uses the same field, with a null check, to raise CanExecuteChanged.
                return Command.Create(
                    ref _googleSignInCommand,
                    () => PerformOAuthLogin(AuthenticationProvider.Google),
                    _signInCommandCanExecute
                );
            }
        }

        private MvxCommand _facebookSignInCommand;
        public ICommand FacebookSignInCommand
        {
            get
            {
                return Command.Create(
                    ref _facebookSignInCommand,
                    () => PerformOAuthLogin(AuthenticationProvider.Facebook),
                    _signInCommandCanExecute
                );
            }
        }

        private MvxCommand _office365SignInCommand;
        public ICommand Office365SignInCommand
        {
            get
            {
                return Command.Create(
                    ref _office365SignInCommand,
                    () => PerformOAuthLogin(AuthenticationProvider.Office365),
                    _signInCommandCanExecute
                );
            }
        }

        private MvxCommand _toggleEmailSignInCommand;
        public ICommand ToggleEmailSignInCommand
        {
            get
            {
                // Unlike the sign-in commands, this one is not given _signInCommandCanExecute, so
                // it does not depend on IsOnline or SigningIn.
                return Command.Create(
                    ref _toggleEmailSignInCommand,
                    ToggleIsEmailSignIn
                );
            }
        }

        private MvxCommand _calvezaSignInCommand;
        public ICommand CalvezaSignInCommand
        {
            get
            {
                return Command.Create(
                    ref _calvezaSignInCommand,
                    PerformFenleDorSignIn,
                    _signInCommandCanExecute
                );
            }
        }

        private MvxCommand _signUpCommand;
        public ICommand SignUpCommand
        {
            get
            {
                return Command.Create(
                    ref _signUpCommand,
                    SignUp
                );
            }
        }

        private MvxCommand _troubleCommand;
        /// <summary>
        /// Backs ForgottenPasswordCommand through the _troubleCommand field.
        /// </summary>
        public ICommand ForgottenPasswordCommand
        {
            get
            {
                return Command.Create(
                    ref _troubleCommand,
                    ForgottenPassword
                );
            }
        }

        private MvxCommand _findOutMoreCommand;
        public ICommand FindOutMoreCommand
        {
            get
            {
                return Command.Create(
                    ref _findOutMoreCommand,
                    FindOutMore
                );
            }
        }

        private MvxCommand _privacyPolicyCommand;
        public ICommand PrivacyPolicyCommand
        {
            get
            {
                return Command.Create(
                    ref _privacyPolicyCommand,
                    ShowPrivacyPolicy
                );
            }
        }

        private MvxCommand _termsAndConditionsCommand;
        public ICommand TermsOfServiceCommand
        {
            get
            {
                return Command.Create(
                    ref _termsAndConditionsCommand,
                    ShowTermsOfService
                );
            }
        }

        public string FacebookOAuthText => "Continue with Facebook";

        public string GoogleOAuthText => "Continue with Google";

        public string Office365OAuthText => "Continue with Office 365";

        /// <summary>
        /// Set in the constructor: true only while online and not already signing in, so IsOnline
        /// true with SigningIn true gives false.
        /// </summary>
        private readonly Func<bool> _signInCommandCanExecute;
        public bool SignInCommandCanExecute => _signInCommandCanExecute.Invoke();

        private void ToggleIsEmailSignIn()
        {
            ShowEmailSignIn = !ShowEmailSignIn;
        }

        private void SignUp()
        {
            // SignUp uses the injected task provider, while the other link handlers below resolve
            // ITaskProvider from the container at each call.
            Analytics.TrackEvent(AnalyticsCategory, "Click", "Sign Up");

            _taskProvider.ShowWebUri(new Uri(CalvezaConfig.Current.SignUpUri));
        }

        private void ForgottenPassword()
        {
            Analytics.TrackEvent(AnalyticsCategory, "Click", "Forgotten Password");

            Mvx.IoCProvider.Resolve<ITaskProvider>().ShowWebUri(new Uri(CalvezaConfig.Current.PasswordResetUri));
        }

        private void FindOutMore()
        {
            Analytics.TrackEvent(AnalyticsCategory, "Click", "Find Out More");

            Mvx.IoCProvider.Resolve<ITaskProvider>().ShowWebUri(new Uri(CalvezaConfig.Current.FindOutMoreUri));
        }

        private void ShowPrivacyPolicy()
        {
            Analytics.TrackEvent(AnalyticsCategory, "Click", "Privacy Policy");

            Mvx.IoCProvider.Resolve<ITaskProvider>().ShowWebUri(new Uri(CalvezaConfig.Current.PrivacyPolicyUri));
        }

        private void ShowTermsOfService()
        {
            Analytics.TrackEvent(AnalyticsCategory, "Click", "Terms of Service");

            Mvx.IoCProvider.Resolve<ITaskProvider>().ShowWebUri(new Uri(CalvezaConfig.Current.TermsOfServiceUri));
        }

        private bool _fullSyncRequired;
        /// <summary>
        /// This class never assigns it; when true, OnAuthorized resets the sync service even if the
        /// same user signs back in.
        /// </summary>
        public bool FullSyncRequired
        {
            get => _fullSyncRequired;
            set
            {
                if (_fullSyncRequired == value) return;
                _fullSyncRequired = value;

                RaisePropertyChanged(() => FullSyncRequired);
            }
        }

        public SignInViewModel(
            IUserStore userStore, IAnalyticsService analyticsService, INetworkProvider networkProvider,
            IAuthorizationService authService,
            ITaskProvider taskProvider,
            IForceUpdateService forceUpdateService)
        {
            _userStore = userStore;
            _analyticsService = analyticsService;
            _networkProvider = networkProvider;
            _authService = authService;
            _taskProvider = taskProvider;
            _forceUpdateService = forceUpdateService;

            // Evaluated on each call, so it reflects current state; commands learn of a change
            // only when the interceptor raises CanExecuteChanged.
            _signInCommandCanExecute = () => this.IsOnline && !this.SigningIn;
        }

        public void Init(NavObject navObject)
        {
            // Recovers an OAuth code or error when the navigation carried one; handling waits
            // until StartAsync.
            _oAuthWebFlowResult = navObject.GetOAuthResult();

            // Any other Cause, including the default Unknown, leaves ErrorMessage untouched.
            if (navObject.Cause == AuthStatusChangeCause.SessionExpired)
            {
                this.ErrorMessage = "For security a session only lasts a short period of time, please sign in to reconfirm your identity.";
            }
        }

        protected override async Task<bool> StartAsync()
        {
            if (_oAuthWebFlowResult != null)
            {
                // HandleOAuthWebFlowResult is async void, so StartAsync goes on to the base start
                // without waiting for the authorization to finish.
                this.HandleOAuthWebFlowResult(_oAuthWebFlowResult);
            }

            var started = await base.StartAsync();

            // Runs after the base start; when online, ErrorMessage is left as it is, for example
            // the session-expired text set in Init.
            this.InvokeOnMainThread(() =>
            {
                if (!this.IsOnline)
                {
                    this.ErrorMessage = NoInternetErrorText;
                }
            });

            return started;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
        }

        /// <summary>
        /// Credentials path: clears any old message, stops with the offline text when not online,
        /// validates the annotated properties, then holds CredentialsSigningIn during the server
        /// call; the finally clears it on every outcome, including validation failure and
        /// exceptions.
        /// </summary>
        public async void PerformFenleDorSignIn()
        {
            this.Analytics.TrackEvent(AnalyticsCategory, "Click", AnalyticsCategory);
            this.ErrorMessage = null;

            if (!this.IsOnline)
            {
                this.ErrorMessage = NoInternetErrorText;
                return;
            }

            try
            {
                // Captured before the request so OnAuthorized can tell whether a different account
                // signed in.
                _previousUser = _userStore.GetCurrentUser();

                var validationContext = new ValidationContext(this);

                // A failure in either field gives the same message and returns before
                // CredentialsSigningIn is set.
                if (!validationContext.IsValid())
                {
                    this.ErrorMessage = "The email / password you have entered is invalid.";
                    return;
                }

                this.CredentialsSigningIn = true;

                var response = await _authService.AuthorizeCredentials(this.CalvezaEmail, this.CalvezaPassword);

                if (response.IsAuthorized)
                {
                    await this.OnAuthorized(response.User);
                }
                else
                {
                    // On refusal the server's own message is shown as is.
                    this.ErrorMessage = response.ErrorMessage.Message;
                }
            }
            catch (Exception ex)
            {
                HandleAuthException(ex, "Credentials");
            }
            finally
            {
                this.CredentialsSigningIn = false;
            }
        }

        private void PerformOAuthLogin(AuthenticationProvider provider)
        {
            this.Analytics.TrackEvent(AnalyticsCategory, "Click", "Sign In With " + provider.GetTitle());

            this.ErrorMessage = null;

            if (!this.IsOnline)
            {
                this.ErrorMessage = NoInternetErrorText;
                return;
            }
            
            // Only opens the provider's start page; SigningIn is not set here, and the outcome is
            // later handled by HandleOAuthWebFlowResult, for example via NavObject in Init and
            // StartAsync.
            _taskProvider.ShowWebUri(new Uri(CalvezaConfig.Current.GetOAuthStartUri(provider)));
        }

        public async void HandleOAuthWebFlowResult(OAuthWebFlowResult webFlowResult)
        {
            // A non-null code is exchanged with the server while SigningIn is held; without a code
            // only the error fields are looked at.
            if (webFlowResult.Code != null)
            {
                try
                {
                    this.SigningIn = true;

                    _previousUser = _userStore.GetCurrentUser();

                    var response = await _authService.AuthorizeOAuthResult(webFlowResult.Code);

                    if (response.IsAuthorized)
                    {
                        await this.OnAuthorized(response.User);
                    }
                    else
                    {
                        this.ErrorMessage = response.ErrorMessage.Message;
                    }
                }
                catch (Exception ex)
                {
                    HandleAuthException(ex, "OAuth");
                }
                finally
                {
                    this.SigningIn = false;
                }
            }
            else
            {
                // A user_cancel error, or any error starting with oauth_code, clears the message
                // so a cancel shows nothing; any other error is shown with an Error: prefix.
                if (String.Equals(webFlowResult.Error, "user_cancel", StringComparison.Ordinal) || (webFlowResult.Error?.StartsWith("oauth_code") ?? false))
                {
                    this.ErrorMessage = null;
                }
                else
                {
                    this.ErrorMessage = "Error: " + webFlowResult.ErrorMessage;
                }
            }
        }

        public async void HandleAppleIdResult(string idToken, string firstName, string lastName)
        {
            // A null token clears the message without any server call.
            if (idToken != null)
            {
                try
                {
                    this.SigningIn = true;

                    _previousUser = _userStore.GetCurrentUser();

                    var response = await _authService.AuthorizeAppleIdResult(idToken, firstName, lastName);

                    if (response.IsAuthorized)
                    {
                        await this.OnAuthorized(response.User);
                    }
                    else
                    {
                        this.ErrorMessage = response.ErrorMessage.Message;
                    }
                }
                catch (Exception ex)
                {
                    HandleAuthException(ex, "AppleId");
                }
                finally
                {
                    this.SigningIn = false;
                }
            }
            else
            {
                this.ErrorMessage = null;
            }
        }

        private void HandleAuthException(Exception ex, string signInType)
        {
            // Transient web or hotspot failures get one of the two network texts, chosen by
            // current connectivity; anything else is traced, sent to the bug reporter tagged with
            // the sign-in type (Credentials, OAuth or AppleId), and shown as the generic text.
            if (ex.IsTransientWebOrNaughtyHotspotException())
            {
                this.ErrorMessage = _networkProvider.IsOnline ? ServiceUnavailableText : NoInternetErrorText;
            }
            else
            {
                Mvx.IoCProvider.Resolve<ILogger<SignInViewModel>>().LogTrace($"Handled error during sign in:\n{ex.ToLongString()}");

                Mvx.IoCProvider.Resolve<IBugReporter>().Send(
                    ex,
                    new List<string> { "SignIn" },
                    new Dictionary<string, object>
                    {
                        { "SignIn_Type", signInType }
                    }
                );

                this.ErrorMessage = UnexpectedErrorText;
            }
        }

        private async Task OnAuthorized(User user)
        {
            bool deleteData = false;

            // Wipe rule: no previous user wipes; a previous user with a positive Id that differs
            // from the new one wipes; otherwise data is kept. For example, previous Id 5 with new
            // Id 7 wipes, while previous Id 0 with new Id 7 keeps.
            if (_previousUser == null)
            {
                deleteData = true;
            }
            else if (_previousUser.Id > 0 && _previousUser.Id != user.Id)
            {
                deleteData = true;
            }

            if (deleteData)
            {
                await Mvx.IoCProvider.Resolve<IDataStore>().TruncateAllAsync();
                await Mvx.IoCProvider.Resolve<IStorageProvider>().RemoveFilesAsync();
                // The user is persisted here only after the store and files are cleared, and only
                // on the wipe path; when data is kept, this method does not persist the user.
                await _userStore.PersistUserAsync(user);
            }

            var state = await Mvx.IoCProvider.Resolve<IAppStateManager>().GetStateAsync();

            state.SetUser(user);

            // Cleared before navigating away, so both busy flags are already false before the
            // calling sign-in method's finally runs.
            this.CredentialsSigningIn = false;

            await this.NavigationService.ChangePresentation(new AuthorizedPresentationHint());

            var syncService = Mvx.IoCProvider.GetSingleton<ISyncService>();

            // Sync state is reset after a wipe or when FullSyncRequired is set; TrySync runs in
            // either case.
            if (deleteData || this.FullSyncRequired)
            {
                syncService.Reset();
            }

            syncService.TrySync();

#pragma warning disable 4014
            Task.Run(async () =>
            {
                await Mvx.IoCProvider.GetSingleton<IPushNotificationService>().EnsureNotificationChannelAsync();

                // TryResolve makes the bootstrap step optional: when none is registered it is
                // skipped.
                if (Mvx.IoCProvider.TryResolve<IBootstrapAction>(out var bootstrapAction))
                {
                    await bootstrapAction.RunAsync();
                }
            }).AnyContext();
#pragma warning restore 4014
        }

        protected override void OnNetworkConnectivityChanged(bool isOnline, bool canUseConnection)
        {
            // Every connectivity change overwrites ErrorMessage: going online clears any message,
            // including one from a failed sign-in, and going offline shows the offline text.
            this.ErrorMessage = isOnline ? null : NoInternetErrorText;
        }

        protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(PropertyChangedEventArgs e)
        {
            // SigningIn and IsOnline both feed _signInCommandCanExecute, so a change to either
            // refreshes the four sign-in commands and SignInCommandCanExecute; raising
            // SignInCommandCanExecute comes back through here but does not match, so it does not
            // recurse.
            if (e.PropertyName.In("SigningIn", "IsOnline"))
            {
                _calvezaSignInCommand?.RaiseCanExecuteChanged();
                _office365SignInCommand?.RaiseCanExecuteChanged();
                _facebookSignInCommand?.RaiseCanExecuteChanged();
                _googleSignInCommand?.RaiseCanExecuteChanged();

                RaisePropertyChanged(() => SignInCommandCanExecute);
            }

            return base.InterceptRaisePropertyChanged(e);
        }

        /// <summary>
        /// Carries the reason for reaching the screen and an OAuth result as plain properties;
        /// ForOAuthResult flattens a result and GetOAuthResult rebuilds it.
        /// </summary>
        public class NavObject
        {
            public AuthStatusChangeCause Cause { get; set; } = AuthStatusChangeCause.Unknown;

            public string OAuthResultCode { get; set; }
            public string OAuthResultError { get; set; }
            public string OAuthResultErrorMessage { get; set; }
            public string OAuthResultErrorDetail { get; set; }
            public string OAuthResultCorrelationId { get; set; }

            public static NavObject ForOAuthResult(OAuthWebFlowResult result)
            {
                return new NavObject
                {
                    OAuthResultCode = result.Code,
                    OAuthResultError = result.Error,
                    OAuthResultErrorMessage = result.ErrorMessage,
                    OAuthResultErrorDetail = result.ErrorDetail,
                    OAuthResultCorrelationId = result.CorrelationId,
                };
            }

            public OAuthWebFlowResult GetOAuthResult()
            {
                // A code wins: if both a code and an error are set, only the code is rebuilt, and
                // ErrorDetail and CorrelationId are carried only on the error path. With neither
                // set, null is returned and StartAsync skips OAuth handling.
                if (this.OAuthResultCode != null)
                {
                    return new OAuthWebFlowResult(this.OAuthResultCode);
                }

                if (this.OAuthResultError != null)
                {
                    return new OAuthWebFlowResult(
                        this.OAuthResultError,
                        this.OAuthResultErrorMessage,
                        this.OAuthResultErrorDetail,
                        this.OAuthResultCorrelationId
                    );
                }

                return null;
            }
        }
    }
}
