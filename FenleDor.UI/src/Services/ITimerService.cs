using FenleDor.UI.Reactive;

namespace FenleDor.UI.Services
{
    public interface ITimerService
    {
        /// <summary>
        /// From now on a TimerCallbackMessage for the unit is published at the start of each one.
        /// </summary>
        void RequireMessageEvery(TimeUnit unit);
    }
}
