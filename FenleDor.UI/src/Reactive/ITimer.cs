/*
 * Disposable timer TimerService starts with a callback, first delay and repeat period.
 */
using System;

namespace FenleDor.UI.Reactive
{
    public interface ITimer : IDisposable
    {
        ITimer Start(Action callback, TimeSpan startIn, TimeSpan repeatEvery);

        void Change(TimeSpan startIn, TimeSpan repeatEvery);
    }
}
