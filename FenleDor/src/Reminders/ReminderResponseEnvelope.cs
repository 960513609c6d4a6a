/*
 * Models a JSON reply pairing device settings with reminders, mapped by Newtonsoft.Json from the
 * device_settings and reminders keys.
 */
using System.Collections.Generic;
using FenleDor.Data.Settings;
using Newtonsoft.Json;

namespace FenleDor.Reminders
{
    public class ReminderResponseEnvelope
    {
        [JsonProperty("device_settings")]
        public DeviceSettings DeviceSettings { get; set; }

        [JsonProperty("reminders")]
        public IEnumerable<Reminder> Reminders { get; set; }
    }
}
