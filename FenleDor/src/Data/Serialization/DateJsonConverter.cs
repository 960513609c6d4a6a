/*
 * Reads and writes dates as JSON strings in yyyy-MM-dd form, without time.
 */
using Newtonsoft.Json.Converters;

namespace FenleDor.Data.Serialization
{
    public class DateJsonConverter : IsoDateTimeConverter
    {
        public DateJsonConverter()
        {
            this.DateTimeFormat = "yyyy-MM-dd";
        }
    }
}
