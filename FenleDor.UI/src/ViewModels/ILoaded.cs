namespace FenleDor.UI.ViewModels
{
    /// <summary>
    /// A screen that tells when its data has been loaded.
    /// </summary>
    public interface ILoaded
    {
        bool IsLoaded { get; }
    }
}
