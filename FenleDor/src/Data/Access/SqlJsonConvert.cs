using Newtonsoft.Json;

namespace FenleDor.Data.Access
{
    /// <summary>
    /// JSON for values kept in a database column; nulls are left out to keep the text short.
    /// </summary>
    public static class SqlJsonConvert
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        };

        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value, Settings);
        }

        public static T DeserializeObject<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value, Settings);
        }
    }
}
