/*
 * Sends MvvmCross trace output to the Android log, mapping trace levels to log priorities.
 */
using Android.Util;
using Cirrious.CrossCore.Platform;
using System;


namespace FenleDor.Droid.Platform
{
    public class DroidTrace : IMvxTrace
    {
        bool ShouldLog = false;

        public MvxTraceLevel MinLevel;

        public void Trace(MvxTraceLevel level, string tag, string message)
        {
            if (ShouldLog && MinLevel > level) return;
            Log.WriteLine(traceLevelToPriority(level), tag, message);

        }

        public void Trace(MvxTraceLevel level, string tag, Func<string> message)
        {
            // The message delegate is run at once, so the text is built before any filtering.
            this.Trace(level, tag, message());
        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            if (!ShouldLog || MinLevel > level) return;
            Log.WriteLine(traceLevelToPriority(level), tag, message, args);
        }

        /// <summary>
        /// Error maps to Error and Warning to Warn; every other level, such as Diagnostic, maps to
        /// Debug.
        /// </summary>
        private LogPriority traceLevelToPriority(MvxTraceLevel traceLevel)
        {
            switch (traceLevel)
            {
                case MvxTraceLevel.Error:
                    return LogPriority.Error;
                case MvxTraceLevel.Warning:
                    return LogPriority.Warn;
                default:
                    return LogPriority.Debug;
            }
        }
    }
}
