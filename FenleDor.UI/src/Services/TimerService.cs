/*
 * Each TimeUnit gets at most one ITimer from the IoC container, kept in _timers; repeat calls for
 * a unit return at once, and the lock keeps concurrent first calls from starting two.
 */
using System;
using System.Collections.Generic;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using FenleDor.UI.Reactive;

namespace FenleDor.UI.Services
{
    /// <summary>
    /// One platform timer per unit, started at the next whole unit, publishing a
    /// TimerCallbackMessage each time it fires.
    /// </summary>
    public class TimerService : ITimerService
    {
        private static readonly Dictionary<TimeUnit, TimeSpan> Lengths = new Dictionary<TimeUnit, TimeSpan>
        {
            { TimeUnit.Minute, TimeSpan.FromMinutes(1) }
        };

        private readonly IMvxMessenger _messenger;
        private readonly Dictionary<TimeUnit, ITimer> _timers = new Dictionary<TimeUnit, ITimer>();

        public TimerService(IMvxMessenger messenger)
        {
            _messenger = messenger;
        }

        public void RequireMessageEvery(TimeUnit unit)
        {
            lock (_timers)
            {
                if (_timers.ContainsKey(unit)) return;

                var every = Lengths[unit];
                // Delay to the next whole unit: at 10:15:42 with a minute, 42s remain after the
                // modulo, so startIn is 18s; exactly on the minute gives a full 60s, not zero.
                var startIn = TimeSpan.FromTicks(every.Ticks - DateTime.Now.Ticks % every.Ticks);

                _timers[unit] = Mvx.IoCProvider.Resolve<ITimer>()
                    .Start(() => _messenger.Publish(new TimerCallbackMessage(this, unit)), startIn, every);
            }
        }
    }
}
