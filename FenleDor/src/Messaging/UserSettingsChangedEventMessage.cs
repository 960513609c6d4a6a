using System;
using FenleDor.Data.Settings;
using MvvmCross.Plugin.Messenger;

namespace FenleDor.Messaging
{
    /// <summary>
    /// Tells subscribers that the user's settings were saved.
    /// </summary>
    public class UserSettingsChangedEventMessage : MvxMessage
    {
        private static DayOfWeek? _lastFirstDayOfWeek;

        public UserSettingsChangedEventMessage(object sender, UserSettings settings)
            : base(sender)
        {
            Settings = settings;

            // The first message cannot tell what the first day was before, so it reports a change.
            FirstDayChanged = _lastFirstDayOfWeek != settings.FirstDayOfWeek;
            _lastFirstDayOfWeek = settings.FirstDayOfWeek;
        }

        public UserSettings Settings { get; }

        /// <summary>
        /// Whether the first day of the week differs from the one in the previous message.
        /// </summary>
        public bool FirstDayChanged { get; }
    }
}
