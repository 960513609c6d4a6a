/*
 * Stands in for the dialog service. Each method appends the message it would show to Messages,
 * then acts as if the user accepted by calling the confirm or positive action or by returning a
 * true result. Titles, confirmation types and button texts are ignored.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenleDor.UI.Services;

namespace FenleDor.Tests.UI
{
    /// <summary>
    /// Records the messages of the dialogs the app shows; the user confirms everything.
    /// </summary>
    public sealed class RecordingDialogService : IDialogService
    {
        public List<string> Messages { get; } = new List<string>();

        public void RequestConfirmation(string title, string message, ConfirmationType type, Action onConfirm)
        {
            Messages.Add(message);
            // The callback runs synchronously before the method returns, so callers see its
            // effects at once.
            onConfirm();
        }

        /// <summary>
        /// Delegates with the default type, so the message is recorded only once.
        /// </summary>
        public void RequestConfirmation(string title, string message, Action onConfirm) => RequestConfirmation(title, message, ConfirmationType.Default, onConfirm);

        public Task<ConfirmationResult> RequestConfirmationAsync(string title, string message, ConfirmationType type = ConfirmationType.Default)
        {
            Messages.Add(message);
            return Task.FromResult(new ConfirmationResult(true));
        }

        public void ShowCustom(string title, string message, CustomDialogAction positive, CustomDialogAction negative)
        {
            Messages.Add(message);
            // A positive action with no delegate is skipped, and the negative action is never run.
            positive.Action?.Invoke();
        }

        public Task<CustomDialogResult> ShowCustomAsync(string title, string message, string positiveText, string negativeText)
        {
            Messages.Add(message);
            return Task.FromResult(new CustomDialogResult(true));
        }

        public void ShowDismissible(string title, string message) => Messages.Add(message);

        public void ShowNotification(string title, string message) => Messages.Add(message);
    }
}
