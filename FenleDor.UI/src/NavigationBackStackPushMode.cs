namespace FenleDor.UI
{
    /// <summary>
    /// How a screen's back stack entry is pushed: on top (Push), in place of the top entry
    /// (ReplaceOnPush), or in place of the top entry when that has the same key
    /// (ReplaceOnSamePush, e.g. week and month calendar).
    /// </summary>
    public enum NavigationBackStackPushMode
    {
        Push,
        ReplaceOnPush,
        ReplaceOnSamePush
    }
}
