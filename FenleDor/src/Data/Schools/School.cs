using Newtonsoft.Json;

namespace FenleDor.Data.Schools
{
    /// <summary>
    /// The school of a user as the server sends it; a managed school provides the timetable.
    /// </summary>
    [JsonObject]
    public class School
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("has_logo")]
        public bool HasLogo { get; set; }

        [JsonProperty("logo")]
        public SchoolLogo Logo { get; set; }

        [JsonProperty("class_sharing_enabled")]
        public bool ClassSharingEnabled { get; set; }

        [JsonProperty("is_managed")]
        public bool IsManaged { get; set; }
    }
}
