/*
 * Implements the MvvmCross trace interface so that every overload accepts a message and writes
 * nothing anywhere, which keeps trace output silent.
 */
using Cirrious.CrossCore.Platform;
using System;

namespace FenleDor.UI
{
    public class CalvezaDebugTrace : IMvxTrace
    {
        public void Trace(MvxTraceLevel level, string tag, Func<string> message)
        {
            
        }

        public void Trace(MvxTraceLevel level, string tag, string message)
        {

        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            try
            {
            }
            catch (FormatException)
            {
                Trace(MvxTraceLevel.Error, tag, "Exception during trace of {0} {1} {2}", level, message);
            }
        }
    }
}
