using MvvmCross.ViewModels;
using FenleDor.Authorization;

namespace FenleDor.UI.Presentation
{
    /// <summary>
    /// The user is signed out or no longer authorized: the app returns to sign-in.
    /// </summary>
    public class AuthorizationChangedPresentationHint : MvxPresentationHint
    {
        public AuthorizationChangedPresentationHint(AuthStatusChangeCause cause)
        {
            Cause = cause;
        }

        public AuthStatusChangeCause Cause { get; }
    }
}
