/*
 * Lets Newtonsoft.Json carry a reference type through System.Text.Json. On write, the value is
 * serialized with System.Text.Json and that JSON text is serialized again as a JSON string, which
 * is written as one string value. Reading undoes both steps, and null maps to JSON null both ways.
 */
using System;
using JsonTextSerializer = System.Text.Json.JsonSerializer;
using Newtonsoft.Json;

namespace DortaRia.Core.Utils.Serialization;

class SystemTextJsonConverter<T> : JsonConverter<T> where T: class
{
    public override void WriteJson(JsonWriter writer, T value, JsonSerializer serializer)
    {
        if (value == null)
        {
            writer.WriteNull();
            return;
        }

        writer.WriteValue(JsonTextSerializer.Serialize(JsonTextSerializer.Serialize(value)));
    }

    public override T ReadJson(JsonReader reader, Type objectType, T existingValue, bool hasExistingValue, JsonSerializer serializer)
    {
        if (reader.TokenType == JsonToken.Null)
            return default(T);

        return JsonTextSerializer.Deserialize<T>(JsonTextSerializer.Deserialize<string>(reader.Value as string));
    }
}
