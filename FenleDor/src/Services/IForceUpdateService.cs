namespace FenleDor.Services
{
    public interface IForceUpdateService
    {
        /// <summary>
        /// Days left before this app version stops being allowed to run.
        /// </summary>
        int RemainingDaysForForceUpdate { get; }
    }
}
