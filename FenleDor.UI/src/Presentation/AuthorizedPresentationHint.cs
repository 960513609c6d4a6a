using MvvmCross.ViewModels;

namespace FenleDor.UI.Presentation
{
    /// <summary>
    /// The user has signed in: the app moves on to the user's first screen.
    /// </summary>
    public class AuthorizedPresentationHint : MvxPresentationHint
    {
    }
}
