namespace FenleDor.UI.ViewModels
{
    /// <summary>
    /// Where the "now" line of the dashboard agenda sits: after the past entries, inside the
    /// current ones by CurrentEntryWeight (whole entries passed plus the share of the running
    /// one), before the future ones.
    /// </summary>
    public class TimelineOffset
    {
        public TimelineOffset(int pastEntryCount, int currentEntryCount, float currentEntryWeight, int futureEntryCount)
        {
            PastEntryCount = pastEntryCount;
            CurrentEntryCount = currentEntryCount;
            CurrentEntryWeight = currentEntryWeight;
            FutureEntryCount = futureEntryCount;
        }

        public int PastEntryCount { get; }

        public int CurrentEntryCount { get; }

        public float CurrentEntryWeight { get; }

        public int FutureEntryCount { get; }
    }
}
