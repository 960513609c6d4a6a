namespace FenleDor
{
    /// <summary>
    /// Which way a relative date phrase points: Auto by the date ("in 3 days", "3 days ago"),
    /// Future always ("in 3 days"), Past gives the span alone ("3 days") for sentences that
    /// state the direction themselves, such as "overdue by 3 days".
    /// </summary>
    public enum Tense
    {
        Auto,
        Future,
        Past
    }
}
