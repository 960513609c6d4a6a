using System;
using Android.App;
using Android.Content;
using GarlaTix.MaterialDialogs;

namespace FenleDor.Droid.Common
{
    /// <summary>
    /// The busy dialog the screens show while their view model works, and a button callback made
    /// of delegates.
    /// </summary>
    public static class DialogHelper
    {
        public static void ShowOrHideProgressDialog(this Context context, WeakReference<Dialog> progressDialogReference, bool isBusy, int messageResId)
        {
            ShowOrHideProgressDialog(context, progressDialogReference, isBusy, context.GetString(messageResId));
        }

        /// <summary>
        /// Shows an indeterminate progress dialog while busy and dismisses it afterwards. The
        /// reference keeps the dialog that is showing, so repeated calls do not stack dialogs.
        /// </summary>
        public static void ShowOrHideProgressDialog(this Context context, WeakReference<Dialog> progressDialogReference, bool isBusy, string message = null)
        {
            progressDialogReference.TryGetTarget(out var dialog);

            if (isBusy && dialog == null)
            {
                var builder = new MaterialDialog.Builder(context)
                    .Progress(true, 0)
                    .Cancelable(false);

                if (message != null)
                {
                    builder.Content(message);
                }

                progressDialogReference.SetTarget(builder.Show());
            }
            else if (!isBusy && dialog != null)
            {
                dialog.Dismiss();
                progressDialogReference.SetTarget(null);
            }
        }

        /// <summary>
        /// Runs the delegate given for the button that was pressed.
        /// </summary>
        public class ButtonCallbackShim : MaterialDialog.ButtonCallback
        {
            private readonly Action _positive;
            private readonly Action _negative;
            private readonly Action _neutral;

            public ButtonCallbackShim(Action positive = null, Action negative = null, Action neutral = null)
            {
                _positive = positive;
                _negative = negative;
                _neutral = neutral;
            }

            public override void OnPositive(MaterialDialog dialog)
            {
                _positive?.Invoke();
            }

            public override void OnNegative(MaterialDialog dialog)
            {
                _negative?.Invoke();
            }

            public override void OnNeutral(MaterialDialog dialog)
            {
                _neutral?.Invoke();
            }
        }
    }
}
