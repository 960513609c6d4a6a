namespace FenleDor.UI.Services
{
    /// <summary>
    /// Named by the platform's fragments; shared code calls no member of it.
    /// </summary>
    public interface ITransientSettingsProvider
    {
    }
}
