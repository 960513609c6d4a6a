/*
 * Turns the view model dialog requests into material dialogs on the current top activity. All
 * callback and task methods go through Show, which reports the choice as a bool. Notifications
 * become short toasts. Without a foreground activity, dialogs report a negative choice at once and
 * toasts are skipped.
 */
using System;
using System.Threading.Tasks;
using Android.Widget;
using GarlaTix.MaterialDialogs;
using MvvmCross;
using MvvmCross.Platforms.Android;
using FenleDor.Droid.Common;
using FenleDor.UI.Services;

namespace FenleDor.Droid.Platform
{
    /// <summary>
    /// Shows the view models' dialogs as material dialogs over the activity in front, and
    /// notifications as toasts.
    /// </summary>
    public class DroidDialogService : IDialogService
    {
        public void RequestConfirmation(string title, string message, ConfirmationType type, Action onConfirm)
        {
            // The cancel action carries no delegate, so pressing cancel does nothing beyond
            // closing the dialog.
            ShowCustom(title, message, new CustomDialogAction(GetConfirmText(type), onConfirm), new CustomDialogAction(GetString(Resource.String.cancel)));
        }

        public void RequestConfirmation(string title, string message, Action onConfirm)
        {
            RequestConfirmation(title, message, ConfirmationType.Default, onConfirm);
        }

        public async Task<ConfirmationResult> RequestConfirmationAsync(string title, string message, ConfirmationType type = ConfirmationType.Default)
        {
            // The result is false when the user presses cancel or when no activity could show the
            // dialog.
            var result = await ShowCustomAsync(title, message, GetConfirmText(type), GetString(Resource.String.cancel));

            return new ConfirmationResult(result.ChosePositiveAction);
        }

        public void ShowCustom(string title, string message, CustomDialogAction positive, CustomDialogAction negative)
        {
            // positive must not be null. A null negative gives a one-button dialog, and the
            // null-conditional calls skip any action that is missing.
            Show(title, message, positive.Text, negative?.Text, chosePositive => (chosePositive ? positive : negative)?.Action?.Invoke());
        }

        public Task<CustomDialogResult> ShowCustomAsync(string title, string message, string positiveText, string negativeText)
        {
            var completion = new TaskCompletionSource<CustomDialogResult>();

            // TrySetResult completes the task once only. If no button is ever pressed, the task
            // never finishes.
            Show(title, message, positiveText, negativeText, chosePositive => completion.TrySetResult(new CustomDialogResult(chosePositive)));

            return completion.Task;
        }

        public void ShowDismissible(string title, string message)
        {
            // With no callback and no negative text, the OK button only closes the dialog.
            Show(title, message, GetString(Resource.String.ok), null, null);
        }

        public void ShowNotification(string title, string message)
        {
            var activity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            // The toast shows the message, or the title when the message is null.
            activity?.RunOnUiThread(() => Toast.MakeText(activity, message ?? title, ToastLength.Short).Show());
        }

        private static string GetConfirmText(ConfirmationType type)
        {
            // The delete label is a literal string, while every other type uses the localized OK
            // text.
            return type == ConfirmationType.Delete ? "Delete" : GetString(Resource.String.ok);
        }

        private static string GetString(int resId)
        {
            // The application context resolves strings even when no activity is present.
            return Android.App.Application.Context.GetString(resId);
        }

        /// <summary>
        /// Shows a dialog that only a button closes; onChoice gets true for the positive button.
        /// Without an activity in front nothing can be shown and the choice is negative.
        /// </summary>
        private static void Show(string title, string message, string positiveText, string negativeText, Action<bool> onChoice)
        {
            // The top activity is looked up at the time of each call, not when the service is
            // built.
            var activity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            if (activity == null)
            {
                // Reporting false here means awaiting callers finish instead of waiting forever.
                onChoice?.Invoke(false);
                return;
            }

            // Callers may run off the UI thread, so the dialog is built on it.
            activity.RunOnUiThread(() =>
            {
                // Because the dialog is not cancelable, only a button press closes it, and
                // onChoice runs solely from the button callbacks.
                var builder = new MaterialDialog.Builder(activity)
                    .Title(title)
                    .Content(message)
                    .PositiveText(positiveText)
                    .Cancelable(false)
                    .Callback(new DialogHelper.ButtonCallbackShim(
                        positive: () => onChoice?.Invoke(true),
                        negative: () => onChoice?.Invoke(false)));

                // The negative button is added only when text is given, as ShowDismissible passes
                // none.
                if (negativeText != null)
                {
                    builder.NegativeText(negativeText);
                }

                builder.Show();
            });
        }
    }
}
