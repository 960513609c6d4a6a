using System;
using System.Collections.Generic;
using FenleDor.Diagnostics;
using Serilog;

namespace FenleDor.Droid.Platform
{
    /// <summary>
    /// Reports caught exceptions to the app log, tagged with the signed-in user given to
    /// <see cref="Attach"/>.
    /// </summary>
    public class DroidBugReporter : IBugReporter
    {
        private static string _userId;

        /// <summary>
        /// Sets the user that later reports name; null when nobody is signed in.
        /// </summary>
        public static void Attach(string userId)
        {
            _userId = userId;
        }

        public void Send(Exception exception, bool fatal = false, IEnumerable<string> context = null, IDictionary<string, object> customData = null)
        {
            var logger = Log.ForContext("UserId", _userId)
                .ForContext("Tags", context, destructureObjects: true)
                .ForContext("CustomData", customData, destructureObjects: true);

            if (fatal)
            {
                logger.Fatal(exception, "Unhandled exception reported");
            }
            else
            {
                logger.Error(exception, "Exception reported");
            }
        }
    }
}
