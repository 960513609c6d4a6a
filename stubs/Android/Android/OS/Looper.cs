// Stands in for Android.OS.Looper (Mono.Android): the message queue of the app's main thread. The host makes its own
// thread the main one (PrepareMainLooper, which also makes the looper that thread's SynchronizationContext, as
// Xamarin.Android does) and runs what is posted to it with RunPending, its part of Looper.loop(); handlers, View.Post,
// RunOnUiThread and awaits on the main thread queue their work here. With no main looper prepared, posted work runs at
// once on the posting thread.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic]
        static Looper _current;

        Thread _thread = Thread.CurrentThread;
        readonly List<(long Due, long Order, Action Action)> _messages = new List<(long, long, Action)>();
        readonly Stopwatch _clock = Stopwatch.StartNew();
        long _posted;

        Looper()
        {
            SynchronizationContext = new LooperSynchronizationContext(this);
        }

        public static Looper MainLooper { get; private set; }

        public static Looper MyLooper() => _current;

        /// <summary>Makes the calling thread the app's main thread, with an empty queue.</summary>
        public static void PrepareMainLooper()
        {
            _current = MainLooper = new Looper();
            System.Threading.SynchronizationContext.SetSynchronizationContext(MainLooper.SynchronizationContext);
        }

        /// <summary>
        /// The host's end of the app's process: the looper goes on running what is posted to it on a thread of its own
        /// in the background, its errors dropped, so the ended app's work still running elsewhere ends there instead of
        /// waiting (holding what it holds) for a main thread that is gone.
        /// </summary>
        public static void QuitMainLooper()
        {
            var looper = MainLooper;
            if (looper?.IsCurrentThread == true)
                System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            _current = MainLooper = null;
            if (looper == null)
                return;
            new Thread(() =>
            {
                looper._thread = Thread.CurrentThread;
                System.Threading.SynchronizationContext.SetSynchronizationContext(looper.SynchronizationContext);
                while (true)
                {
                    try
                    {
                        looper.RunPending();
                    }
                    catch (Exception)
                    {
                        // The app's process has ended.
                    }
                    looper.WaitForMessage(1000);
                }
            }) { IsBackground = true }.Start();
        }

        public bool IsCurrentThread => Thread.CurrentThread == _thread;

        internal SynchronizationContext SynchronizationContext { get; }

        /// <summary>Queues the action to run on this looper's thread after the delay (in posting order when due together).</summary>
        internal void Post(Action action, long delayMillis)
        {
            lock (_messages)
            {
                _messages.Add((_clock.ElapsedMilliseconds + Math.Max(0, delayMillis), _posted++, action));
                Monitor.PulseAll(_messages);
            }
        }

        /// <summary>
        /// Runs the messages that are due, and those they post that are due, one after another on the calling (main)
        /// thread; an exception from one ends the run there, as it would end the app. True when any ran.
        /// </summary>
        public bool RunPending()
        {
            var ran = false;
            for (var message = Next(); message != null; message = Next())
            {
                ran = true;
                message();
            }
            return ran;
        }

        /// <summary>Waits at most <paramref name="timeoutMillis"/> for a message to be posted or to come due.</summary>
        public void WaitForMessage(int timeoutMillis)
        {
            lock (_messages)
            {
                var wait = timeoutMillis;
                foreach (var message in _messages)
                    wait = (int)Math.Min(wait, Math.Max(0, message.Due - _clock.ElapsedMilliseconds));
                if (wait > 0)
                    Monitor.Wait(_messages, wait);
            }
        }

        Action Next()
        {
            lock (_messages)
            {
                var now = _clock.ElapsedMilliseconds;
                var index = -1;
                for (var i = 0; i < _messages.Count; i++)
                {
                    if (_messages[i].Due <= now && (index < 0 || (_messages[i].Due, _messages[i].Order).CompareTo((_messages[index].Due, _messages[index].Order)) < 0))
                        index = i;
                }
                if (index < 0)
                    return null;
                var action = _messages[index].Action;
                _messages.RemoveAt(index);
                return action;
            }
        }

        /// <summary>Posts to the looper: what Application.SynchronizationContext is.</summary>
        sealed class LooperSynchronizationContext : SynchronizationContext
        {
            readonly Looper _looper;

            public LooperSynchronizationContext(Looper looper)
            {
                _looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state) => _looper.Post(() => d(state), 0);

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
