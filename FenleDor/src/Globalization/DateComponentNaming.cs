namespace FenleDor.Globalization
{
    /// <summary>
    /// How long the names of days and other date parts are written, from Full down to Short.
    /// </summary>
    public enum DateComponentNaming
    {
        Full,
        Alternate,
        Short
    }
}
