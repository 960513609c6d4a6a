// Stands in for Android.OS.BuildVersionCodes (Mono.Android).
namespace Android.OS
{
    /// <summary>
    /// Only some API levels appear.
    /// </summary>
    public enum BuildVersionCodes
    {
        Kitkat = 19,
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        Tiramisu = 33,
        UpsideDownCake = 34
    }
}
