using System;
using System.Threading.Tasks;

namespace FenleDor.UI.Services
{
    public interface IDialogService
    {
        /// <summary>
        /// Asks the user to confirm; onConfirm runs only when they do.
        /// </summary>
        void RequestConfirmation(string title, string message, ConfirmationType type, Action onConfirm);

        void RequestConfirmation(string title, string message, Action onConfirm);

        Task<ConfirmationResult> RequestConfirmationAsync(string title, string message, ConfirmationType type = ConfirmationType.Default);

        void ShowCustom(string title, string message, CustomDialogAction positive, CustomDialogAction negative);

        Task<CustomDialogResult> ShowCustomAsync(string title, string message, string positiveText, string negativeText);

        /// <summary>
        /// A message the user only dismisses.
        /// </summary>
        void ShowDismissible(string title, string message);

        /// <summary>
        /// A short message that goes away by itself.
        /// </summary>
        void ShowNotification(string title, string message);
    }
}
