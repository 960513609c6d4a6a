/*
 * Runs the sign-in screen, which switches between a panel of OAuth options and an email/password
 * panel by sliding both sideways when the view model's ShowEmailSignIn changes. OnCreate looks up
 * the views and wires their events. A one-time layout-change handler sets the panels' starting
 * positions once the scroll view's width is known. A listener on SigningIn, ErrorMessage and
 * ShowEmailSignIn drives the progress dialog, the error dialog and the slide animation, and
 * OnPostCreate applies the first two once at startup. A global-layout handler scrolls the email
 * field into view when the keyboard takes up more than a quarter of the screen.
 */
using System;
using GarlaTix.MaterialDialogs;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables.Shapes;
using Android.OS;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Google.Android.Material.TextField;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using FenleDor.Droid.Common;
using FenleDor.Droid.Widgets;
using FenleDor.UI.Annotations;
using FenleDor.UI.ViewModels;
using TextView = Android.Widget.TextView;
using LinearLayout = Android.Widget.LinearLayout;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// Because of SingleTop, a relaunch reaches an existing instance through OnNewIntent.
    /// AdjustResize shrinks the visible frame while the keyboard is open, and the global-layout
    /// handler measures that frame.
    /// </summary>
    [Activity(Label = "Sign In", Theme = "@style/FenleDor.Theme.SignIn", LaunchMode = LaunchMode.SingleTop, ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize | Android.Views.SoftInput.StateHidden )]
    public class SignInView : MvxActivity<SignInViewModel>
    {
        /// <summary>
        /// The sign-in screen being shown, which starts the OAuth activity for its result.
        /// </summary>
        public static WeakReference<Activity> Instance { get; } = new WeakReference<Activity>(null);

        /// <summary>
        /// The progress dialog is passed to DialogHelper on every SigningIn change, and this
        /// reference alone does not keep it alive.
        /// </summary>
        private readonly WeakReference<Dialog> _progressDialogReference = new WeakReference<Dialog>(null);

        /// <summary>
        /// The listener and its subscriptions stay referenced here for the activity's lifetime, and
        /// no code in this class reads the field.
        /// </summary>
        [UsedImplicitly]
        private MvxPropertyChangedListener _listener;

        private ScrollView _rootView;
        private View _oAuthOptionsView;
        private View _credentialsSignInView;
        private RichTextView _findOutMoreView, _legalTextView;
        private View _extrasView;

        private TextInputEditText _emailInput;

        private InputMethodManager _imm;
        private MaterialDialog _dialog;

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            // An intent without the "MvxLaunchData" extra is ignored, and the current view model
            // stays as it is.
            var data = intent.Extras?.GetString("MvxLaunchData");

            if (data == null) return;

            var serializer = Mvx.IoCProvider.Resolve<IMvxNavigationSerializer>();

            var request = serializer.Serializer.DeserializeObject<MvxViewModelRequest>(data);

            // The new request is loaded into the existing ViewModel instance, not into a new view
            // model.
            Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().ReloadViewModel(ViewModel, request, null, null);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            Instance.SetTarget(this);

            _imm = (InputMethodManager)GetSystemService(InputMethodService);

            SetContentView(Resource.Layout.SignIn);

            _credentialsSignInView = FindViewById<LinearLayout>(Resource.Id.credentialsSignInView);

            _emailInput = _credentialsSignInView.FindViewById<TextInputEditText>(Resource.Id.emailInput);
            var passwordInput = _credentialsSignInView.FindViewById<TextInputEditText>(Resource.Id.passwordInput);
            // The cast assumes the password input's grandparent is its TextInputLayout.
            var passwordLayout = (TextInputLayout)passwordInput.Parent.Parent;

            passwordLayout.Typeface = Typeface.CreateFromAsset(Assets, "fonts/Roboto-Regular.ttf");
            passwordInput.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            passwordInput.SetImeActionLabel(Resources.GetString(Resource.String.login), Android.Views.InputMethods.ImeAction.Done);
            passwordInput.EditorAction += PasswordEditTextOnEditorAction;

            FindViewById(Resource.Id.forgotPasswordButton).Click += HideKeyboardOnClick;
            
            _legalTextView = FindViewById<RichTextView>(Resource.Id.legalText);
            _legalTextView.LinkClick += OnLinkClick;
            // The Spannable buffer keeps the URLSpans produced from the HTML anchors, and
            // OnLinkClick reads their URLs.
            _legalTextView.SetText(Android.Text.Html.FromHtml(Resources.GetString(Resource.String.signinLegal)), TextView.BufferType.Spannable);
            
            _findOutMoreView = FindViewById<RichTextView>(Resource.Id.findOutMore);
            _findOutMoreView.LinkClick += OnLinkClick;
            _findOutMoreView.SetText(Android.Text.Html.FromHtml(Resources.GetString(Resource.String.findoutmore_body)), TextView.BufferType.Spannable);

            var signInToggle = FindViewById<TextView>(Resource.Id.signInToggle);
            signInToggle.PaintFlags |= PaintFlags.UnderlineText;

            _rootView = FindViewById<ScrollView>(Resource.Id.rootView);
            _oAuthOptionsView = FindViewById<LinearLayout>(Resource.Id.orSignInView);
            _extrasView = FindViewById(Resource.Id.extrasView);

            // GlobalLayout fires on every layout pass, so the keyboard check repeats each time the
            // window resizes. LayoutChange removes itself after its first call.
            _rootView.ViewTreeObserver.GlobalLayout += ViewTreeObserverOnGlobalLayout;
            _rootView.LayoutChange += ContainerViewOnLayoutChange;
        }

        private void ViewTreeObserverOnGlobalLayout(object sender, EventArgs e)
        {
            var scrollBounds = new Rect();
            _rootView.GetWindowVisibleDisplayFrame(scrollBounds);

            var top = scrollBounds.Top;
            var height = scrollBounds.Bottom - top;

            var rootHeight = _rootView.RootView.Height;
            // Example: with a root height of 2000 and a visible frame from 200 to 1100, the height
            // is 900 and keyboardHeight is 1100. That is more than 500, so the scroll runs while
            // the email field has focus.
            var keyboardHeight = rootHeight - height;

            var emailInputFocused = _emailInput.IsFocused;

            if (keyboardHeight > rootHeight / 4f && emailInputFocused)
            {
                var contentHeight = _credentialsSignInView.Bottom - _credentialsSignInView.Top + _credentialsSignInView.GetTopTo(_rootView);
                var inputTopTo = _emailInput.GetTopTo(_rootView);

                // The scroll target is the panel's bottom minus the viewport, capped at the email
                // input's top. Example: content 1500 and viewport 900 give 600, and an input top
                // of 400 lowers it to 400. Math.Max keeps the target at 0 when the content fits.
                var max = contentHeight - _rootView.Height;
                if (inputTopTo < max) max = inputTopTo;

                _rootView.SmoothScrollTo(0, Math.Max(0, max));
            }
        }

        private void ContainerViewOnLayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            // The panel that is not shown is placed one root width off to the side: the options
            // panel to the left, or the credentials panel to the right.
            if (ViewModel?.ShowEmailSignIn == true)
            {
                _oAuthOptionsView.SetX(-_rootView.Width);
                _credentialsSignInView.SetX(0);
            }
            else
            {
                _oAuthOptionsView.SetX(0);
                _credentialsSignInView.SetX(_rootView.Width);
            }

            // Unsubscribing makes this run only once, and later moves come from the relative
            // animations in OnShowEmailSignInChanged.
            _rootView.LayoutChange -= ContainerViewOnLayoutChange;
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            
            // The listener reacts only to later changes, so the current state is applied once
            // here.
            OnSigningInChanged();
            OnErrorMessageChanged();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            _listener = new MvxPropertyChangedListener(ViewModel)
                .Listen(() => ViewModel.SigningIn, OnSigningInChanged)
                .Listen(() => ViewModel.ErrorMessage, OnErrorMessageChanged)
                .Listen(() => ViewModel.ShowEmailSignIn, OnShowEmailSignInChanged);
        }

        private void OnSigningInChanged()
        {
            if (MonoDroidHelper.IsInMonoLimbo(this)) return;

            DialogHelper.ShowOrHideProgressDialog(this, _progressDialogReference, ViewModel.SigningIn, Resource.String.signingin);
        }

        private void OnErrorMessageChanged()
        {
            if (MonoDroidHelper.IsInMonoLimbo(this)) return;

            try
            {
                // Any earlier error dialog is cancelled first, so this method leaves at most one
                // of its dialogs open.
                _dialog?.Cancel();

                // The dialog appears only when the app is online and the message is not empty.
                // Otherwise the cancelled dialog is not replaced.
                if (ViewModel.IsOnline && !String.IsNullOrEmpty(ViewModel.ErrorMessage))
                {
                    _dialog = new MaterialDialog.Builder(this)
                        .Title(Resource.String.signin_title)
                        .Content(ViewModel.ErrorMessage)
                        .PositiveText(Resource.String.done)
                        .Show();
                }
            }
            catch (MaterialDialog.DialogException e) when (e.Message.Contains("Bad window token", StringComparison.CurrentCultureIgnoreCase))
            {
                // Only a DialogException whose message contains "Bad window token" is logged and
                // dropped here, and other exceptions propagate.
                Mvx.IoCProvider.Resolve<ILogger<SignInView>>().LogWarning(
                    $"{nameof(SignInView)}: Swallowed bad window token exception during {nameof(OnErrorMessageChanged)}"
                );
            }
        }

        private void HideKeyboardOnClick(object sender, EventArgs e)
        {
            var view = CurrentFocus;

            if (view != null)
            {
                InputMethodManager.FromContext(this).HideSoftInputFromWindow(view.WindowToken, 0);
            }
        }

        private void PasswordEditTextOnEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            var signInCommand = ViewModel.CalvezaSignInCommand;

            // Both the IME Done action and a hardware Enter key-down start sign-in. Key-up events
            // are ignored, so one press triggers one call.
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Done
                || (e.Event != null
                    && e.Event.KeyCode == Keycode.Enter
                    && e.Event.Action == KeyEventActions.Down))
            {
                // Handled is set only when the command can run. Otherwise the editor keeps its
                // default handling of the action.
                if (signInCommand.CanExecute(null))
                {
                    signInCommand.Execute(null);
                    e.Handled = true;
                }
            }
        }

        public override void OnBackPressed()
        {
            // Back first returns from the email panel to the OAuth options, and only leaves the
            // screen from the options view.
            if (ViewModel?.ShowEmailSignIn == true)
            {
                ViewModel.ShowEmailSignIn = false;
            }
            else
            {
                base.OnBackPressed();
            }
        }

        private void OnLinkClick(object sender, LocalLinkEventArgs e)
        {
            // Only the first clicked span is checked. A span that is not a URLSpan gives null and
            // matches no case, and an unknown href also leaves Handled false. The case values come
            // from the hrefs in the HTML string resources.
            switch ((e.ClickedSpans[0] as URLSpan)?.URL)
            {
                case "FIND_OUT_MORE":
                    ViewModel.FindOutMoreCommand.Execute(null);
                    e.Handled = true;
                    break;
                case "PRIVACY_POLICY":
                    ViewModel.PrivacyPolicyCommand.Execute(null);
                    e.Handled = true;
                    break;
                case "TERMS_OF_SERVICE":
                    ViewModel.TermsOfServiceCommand.Execute(null);
                    e.Handled = true;
                    break;
            }
        }

        private void OnShowEmailSignInChanged()
        {
            var show = ViewModel?.ShowEmailSignIn == true;

            // Example with a root width of 1080: showing moves both panels by -1080, so the
            // options panel goes from 0 to -1080 and the credentials panel from 1080 to 0. Hiding
            // moves them back. The moves are relative, so they depend on the positions set by
            // ContainerViewOnLayoutChange.
            var r = show ? -_rootView.Width : _rootView.Width;
            var d = 300;

            // The extras fade out while the email panel is shown and fade back in when it is
            // hidden.
            _extrasView.Animate().Alpha(show ? 0 : 1).SetDuration(d);

            _oAuthOptionsView.Animate()
                .TranslationXBy(r)
                .SetDuration(d)
                .SetInterpolator(AnimationHelper.GetFastOutSlowInInterpolator(this));

            _credentialsSignInView.Animate()
                .TranslationXBy(r)
                .SetDuration(d)
                .SetInterpolator(AnimationHelper.GetFastOutSlowInInterpolator(this));

            if (show)
            {
                // Focusing the email field first gives the soft keyboard toggle a target input.
                _emailInput.RequestFocus();
                _imm.ToggleSoftInputFromWindow(_rootView.WindowToken, ShowSoftInputFlags.None, HideSoftInputFlags.None);
            }
            else
            {
                // Clearing focus also stops the global-layout handler from scrolling, because that
                // handler needs the email input to be focused.
                _emailInput.ClearFocus();
                _imm.HideSoftInputFromWindow(_rootView.WindowToken, 0);
            }
        }
    }
}
