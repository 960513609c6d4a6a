using System;
using System.Collections.Generic;

namespace FenleDor.Diagnostics
{
    public static class BugReporterExtensions
    {
        /// <summary>
        /// The non-fatal form that callers write with the tags second.
        /// </summary>
        public static void Send(this IBugReporter bugReporter, Exception exception, IEnumerable<string> tags, IDictionary<string, object> customData = null)
        {
            bugReporter.Send(exception, false, tags, customData);
        }
    }
}
