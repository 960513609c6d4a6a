using MvvmCross.ViewModels;

namespace FenleDor.UI.Presentation
{
    /// <summary>
    /// The first-run setup is done (or skipped): the app shows the dashboard, or the schedule when
    /// the user chose to add classes.
    /// </summary>
    public class WelcomeWizardCompletedPresentationHint : MvxPresentationHint
    {
        public bool AddClasses { get; set; }

        public bool Skipped { get; set; }
    }
}
