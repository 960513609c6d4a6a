using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace FenleDor.Reminders
{
    /// <summary>
    /// A notification to show at <see cref="Time"/>: one class or exam, or the tasks due the next
    /// day as <see cref="Lines"/>.
    /// </summary>
    [JsonObject]
    public class Reminder
    {
        [JsonProperty("type")]
        public ReminderType Type { get; set; }

        /// <summary>
        /// The class or exam reminded of; null for tasks.
        /// </summary>
        [JsonProperty("guid")]
        public Guid? Guid { get; set; }

        [JsonProperty("time")]
        public DateTime Time { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("color")]
        public string Color { get; set; }

        [JsonProperty("lines")]
        public IEnumerable<string> Lines { get; set; }

        [JsonProperty("extras")]
        public Dictionary<string, string> Extras { get; set; }

        [JsonIgnore]
        public bool IsMultiline => Lines != null && Lines.Any();

        /// <summary>
        /// The notification id: the same for the same reminder, so showing it again replaces it.
        /// </summary>
        [JsonIgnore]
        public int Id => BitConverter.ToInt32((Guid ?? System.Guid.Empty).ToByteArray(), 0) ^ (int)(Time.Ticks / TimeSpan.TicksPerMinute) ^ (int)Type;

        public string GetUniqueName()
        {
            return $"reminder:{Type}:{Guid}:{Time:s}";
        }
    }
}
