/*
 * Whether the user confirmed, as returned by RequestConfirmationAsync.
 */
namespace FenleDor.UI.Services
{
    public class ConfirmationResult
    {
        public ConfirmationResult(bool didConfirm)
        {
            DidConfirm = didConfirm;
        }

        public bool DidConfirm { get; }
    }
}
