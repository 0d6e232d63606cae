/*
 * Writes a dictionary as a JSON array of {"Key": ..., "Value": ...} objects, so keys of any
 * serializable type survive. Reading builds a new Dictionary of the declared key and value types.
 * When the value type is object, non-null values pass through UntypedToTypedValueConverter in both
 * directions.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace DortaRia.Core.Utils.Serialization;

public class DictionaryJsonConverter : JsonConverter
{
    UntypedToTypedValueConverter _untypedToTypedValueConverter = new();

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        IDictionary dictionary = (IDictionary)value;
        // The value type comes from the runtime dictionary's second generic argument, so the
        // object written must be a generic type with at least two type arguments.
        bool valueTypeIsObject = dictionary.GetType().GetGenericArguments()[1] == typeof(object);

        writer.WriteStartArray();
        foreach (object key in dictionary.Keys)
        {
            writer.WriteStartObject();
            writer.WritePropertyName("Key");
            serializer.Serialize(writer, key);
            writer.WritePropertyName("Value");
            object val = dictionary[key];
            // Null values go through the plain serializer even when the value type is object.
            if (val != null && valueTypeIsObject)
                _untypedToTypedValueConverter.WriteJson(writer, val, serializer);
            else
                serializer.Serialize(writer, val);
            writer.WriteEndObject();
        }
        writer.WriteEndArray();
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        if (!CanConvert(objectType))
            throw new Exception(string.Format("This converter is not for {0}.", objectType));

        Type keyType = objectType.GetGenericArguments()[0];
        Type valueType = objectType.GetGenericArguments()[1];
        bool valueTypeIsObject = valueType == typeof(object);

        // A concrete Dictionary is built even when the declared type is IDictionary.
        IDictionary result = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(keyType, valueType));

        // A JSON null yields null rather than an empty dictionary.
        if (reader.TokenType == JsonToken.Null)
            return null;

        // Each object inside the array becomes one entry, other tokens are skipped, and the
        // closing bracket ends the read.
        while (reader.Read())
        {
            if (reader.TokenType == JsonToken.EndArray)
                return result;

            if (reader.TokenType == JsonToken.StartObject)
                AddObjectToDictionary(reader, result, serializer, keyType, valueType, valueTypeIsObject);
        }

        return result;
    }

    public override bool CanConvert(Type objectType)
    {
        return
            objectType.IsGenericType &&
            (
                objectType.GetGenericTypeDefinition() == typeof(IDictionary<,>) ||
                objectType.GetGenericTypeDefinition() == typeof(Dictionary<,>)
            );
    }

    void AddObjectToDictionary(JsonReader reader, IDictionary result, JsonSerializer serializer, Type keyType,
        Type valueType, bool valueTypeIsObject)
    {
        object key = null;
        object val = null;

        while (reader.Read())
        {
            // The entry is added when the object closes after a Key was read, and Add throws on a
            // duplicate key. Without a Value property the value stays null.
            if (reader.TokenType == JsonToken.EndObject && key != null)
            {
                result.Add(key, val);
                break;
            }

            string terminal = reader.Value.ToString();

            // The extra Read moves from the property name onto its value token before
            // deserializing.
            if (terminal == "Key")
            {
                reader.Read();
                key = serializer.Deserialize(reader, keyType);
            }
            else if (terminal == "Value")
            {
                reader.Read();

                if (valueTypeIsObject)
                    val = _untypedToTypedValueConverter.ReadJson(reader, valueType, null, serializer);
                else
                    val = serializer.Deserialize(reader, valueType);
            }
        }
    }
}
