using MvvmCross.ViewModels;

namespace FenleDor.UI.Presentation
{
    /// <summary>
    /// Stored data has been upgraded: the app moves on to the user's first screen.
    /// </summary>
    public class UpgradeCompletePresentationHint : MvxPresentationHint
    {
    }
}
