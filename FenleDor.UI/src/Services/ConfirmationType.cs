namespace FenleDor.UI.Services
{
    /// <summary>
    /// What a confirmation asks about; Delete shows a destructive confirm button.
    /// </summary>
    public enum ConfirmationType
    {
        Default,
        Delete
    }
}
