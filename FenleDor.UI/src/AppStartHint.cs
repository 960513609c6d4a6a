namespace FenleDor.UI
{
    /// <summary>
    /// Passed by the platform to the app start to say how the app was started.
    /// </summary>
    public class AppStartHint
    {
        public AppStartHint(AppStartMode mode)
        {
            Mode = mode;
        }

        public AppStartMode Mode { get; }
    }
}
