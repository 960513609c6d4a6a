namespace FenleDor.UI
{
    /// <summary>
    /// How the app was started: from the launcher, or by a search from outside the app.
    /// </summary>
    public enum AppStartMode
    {
        Normal,
        Search
    }
}
