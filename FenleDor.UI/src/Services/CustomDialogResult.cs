/*
 * ShowCustomAsync's answer: true when the user chose the positive action.
 */
namespace FenleDor.UI.Services
{
    public class CustomDialogResult
    {
        public CustomDialogResult(bool chosePositiveAction)
        {
            ChosePositiveAction = chosePositiveAction;
        }

        public bool ChosePositiveAction { get; }
    }
}
