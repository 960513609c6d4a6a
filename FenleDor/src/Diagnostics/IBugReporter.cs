using System;
using System.Collections.Generic;

namespace FenleDor.Diagnostics
{
    public interface IBugReporter
    {
        /// <summary>
        /// Reports a caught exception; <paramref name="context"/> tags where it happened.
        /// </summary>
        void Send(Exception exception, bool fatal = false, IEnumerable<string> context = null, IDictionary<string, object> customData = null);
    }
}
