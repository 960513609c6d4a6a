namespace FenleDor.UI.ViewModels.Input
{
    /// <summary>
    /// An add/edit screen; IsUpdate is true when it edits an existing item.
    /// </summary>
    public interface IInputViewModel
    {
        bool IsUpdate { get; }
    }
}
