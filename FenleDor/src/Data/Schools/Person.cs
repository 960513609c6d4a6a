/*
 * Models a person as read from JSON: each property is bound to a snake_case key and has a private
 * setter, so its value is filled by the serializer rather than by callers. Teacher and Student
 * share these fields and add none.
 */
using FenleDor.Data.Serialization;
using Newtonsoft.Json;

namespace FenleDor.Data.Schools
{
    [JsonObject]
    public abstract class Person
    {
        [JsonProperty("id")]
        public int Id { get; private set; }

        [JsonProperty("first_name")]
        public string FirstName { get; private set; }

        [JsonProperty("last_name")]
        public string LastName { get; private set; }

        [JsonProperty("full_name")]
        public string FullName { get; private set; }

        [JsonProperty("email")]
        public string Email { get; private set; }

        [JsonProperty("picture")]
        public string Picture { get; private set; }
    }

    public sealed class Teacher : Person { }
    
    public sealed class Student : Person { }
}
