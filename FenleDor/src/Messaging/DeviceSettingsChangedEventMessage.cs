using FenleDor.Data.Settings;
using MvvmCross.Plugin.Messenger;

namespace FenleDor.Messaging
{
    /// <summary>
    /// Tells subscribers that this device's settings were saved.
    /// </summary>
    public class DeviceSettingsChangedEventMessage : MvxMessage
    {
        public DeviceSettingsChangedEventMessage(object sender, DeviceSettings settings)
            : base(sender)
        {
        }
    }
}
