using Newtonsoft.Json;

namespace FenleDor.Net
{
    /// <summary>
    /// The error body of the web API, also used for errors found before any request is sent.
    /// </summary>
    public class ApiErrorMessage
    {
        public ApiErrorMessage() { }

        public ApiErrorMessage(string message)
        {
            Message = message;
        }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
