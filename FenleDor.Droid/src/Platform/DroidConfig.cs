using System;
using FenleDor.Configuration;

namespace FenleDor.Droid.Platform
{
    /// <summary>
    /// The app's configuration on Android: the API and web addresses of <see cref="CalvezaConfig"/>
    /// (same setting) plus the push topics and the interval of the scheduled background task.
    /// </summary>
    public class DroidConfig : CalvezaConfig
    {
        /// <summary>
        /// How often ScheduledTaskReceiver runs; well inside the days that the reminder service
        /// schedules ahead.
        /// </summary>
        public static readonly TimeSpan ScheduledTaskInterval = TimeSpan.FromHours(12);

        /// <summary>
        /// The configuration in use, installed as <see cref="CalvezaConfig.Current"/> on first use.
        /// </summary>
        public static new DroidConfig Current
        {
            get
            {
                if (!(CalvezaConfig.Current is DroidConfig config))
                {
                    CalvezaConfig.Current = config = new DroidConfig();
                }

                return config;
            }
        }

        /// <summary>
        /// Firebase topics every installation subscribes to, for messages sent to all users.
        /// </summary>
        public virtual string[] FirebaseTopics => new[] { "news" };
    }
}
