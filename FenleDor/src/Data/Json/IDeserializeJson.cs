/*
 * Contract for objects that set their own values from a JSON string.
 */
namespace FenleDor.Data.Json
{
    public interface IDeserializeJson
    {
        void SetValuesFromJson(string json);
    }
}
