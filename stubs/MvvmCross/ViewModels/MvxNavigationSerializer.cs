// Stand-in for MvvmCross's navigation serializer, written for this project: JSON through System.Text.Json.
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// Turns view model requests into text and back (for intent extras); a Type is written as its
    /// assembly-qualified name. A request's view model instance is not written.
    /// </summary>
    public class MvxNavigationSerializer : IMvxNavigationSerializer, IMvxTextSerializer
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Converters = { new TypeNameConverter() } };

        public IMvxTextSerializer Serializer => this;

        public T DeserializeObject<T>(string inputText) => JsonSerializer.Deserialize<T>(inputText, Options);

        public string SerializeObject(object toSerialise) => JsonSerializer.Serialize(toSerialise, toSerialise.GetType(), Options);

        private sealed class TypeNameConverter : JsonConverter<Type>
        {
            public override Type Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                return Type.GetType(reader.GetString(), true);
            }

            public override void Write(Utf8JsonWriter writer, Type value, JsonSerializerOptions options)
            {
                writer.WriteStringValue(value.AssemblyQualifiedName);
            }
        }
    }
}
