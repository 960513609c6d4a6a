namespace FenleDor
{
    /// <summary>
    /// Full names ("Monday 5 March") or abbreviated ones ("Mon 5 Mar").
    /// </summary>
    public enum ContextualDateFormat
    {
        Full,
        Abbreviated
    }
}
