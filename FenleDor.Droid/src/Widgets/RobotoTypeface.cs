namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// The Roboto weights the app uses; the Roboto-prefixed names are the older spelling of the
    /// same weights.
    /// </summary>
    public enum RobotoTypeface
    {
        Regular,
        Medium,
        Bold,
        RobotoRegular = Regular,
        RobotoMedium = Medium
    }
}
