namespace FenleDor.UI.Models
{
    /// <summary>
    /// A time left, as a number of whole units, e.g. 2 weeks.
    /// </summary>
    public class RemainingDuration
    {
        public RemainingDuration(int number, DurationType durationType)
        {
            Number = number;
            DurationType = durationType;
        }

        public int Number { get; }

        public DurationType DurationType { get; }
    }
}
