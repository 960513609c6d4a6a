/*
 * Wraps System.Threading.Timer behind the app's ITimer. Start creates the timer and returns the
 * same instance for chaining, Change reschedules it, and Dispose releases it.
 */
using FenleDor.UI.Reactive;
using System;
using System.Threading;
using ITimer = FenleDor.UI.Reactive.ITimer;

namespace FenleDor.Droid.Platform
{
    public class DroidTimer : ITimer
    {
        private System.Threading.Timer _internalTimer;

        public ITimer Start(Action callback, TimeSpan startIn, TimeSpan repeatEvery)
        {
            this._internalTimer = new System.Threading.Timer(state =>
            {
                // The callback runs on a thread-pool thread, not the UI thread.
                callback();
            }, null, startIn, repeatEvery);

            return this;
        }

        public void Change(TimeSpan startIn, TimeSpan repeatEvery)
        {
            // Also throws after Dispose, because Dispose clears the field.
            if (this._internalTimer == null) throw new InvalidOperationException("Cannot call ITimer.Change() before ITimer.Start()");

            this._internalTimer.Change(startIn, repeatEvery);
        }

        public void Dispose()
        {
            var timer = this._internalTimer;
            // Clearing the field before disposing makes a second Dispose do nothing.
            this._internalTimer = null;

            timer?.Dispose();
        }
    }
}
