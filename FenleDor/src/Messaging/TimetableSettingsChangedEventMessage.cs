using FenleDor.Data.Settings;
using MvvmCross.Plugin.Messenger;

namespace FenleDor.Messaging
{
    /// <summary>
    /// Tells subscribers that the timetable settings were saved.
    /// </summary>
    public class TimetableSettingsChangedEventMessage : MvxMessage
    {
        public TimetableSettingsChangedEventMessage(object sender, TimetableSettings settings)
            : base(sender)
        {
        }
    }
}
