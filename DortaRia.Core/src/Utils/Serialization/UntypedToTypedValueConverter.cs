using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DortaRia.Core.Utils.Serialization;

/// <summary>
/// Writes a value held as object together with its runtime type, {"Type": …, "Wrapper": {"Value": …}},
/// so it is read back as that type and not as a JSON token.
/// </summary>
public class UntypedToTypedValueConverter : JsonConverter
{
    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        var wrapper = TypeWrapper.CreateWrapper(value);
        writer.WriteStartObject();
        writer.WritePropertyName("Type");
        writer.WriteValue(wrapper.GetType().AssemblyQualifiedName);
        writer.WritePropertyName("Wrapper");
        serializer.Serialize(writer, wrapper);
        writer.WriteEndObject();
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        if (reader.TokenType == JsonToken.Null)
            return null;

        var item = JObject.Load(reader);
        var wrapperType = Type.GetType((string)item["Type"], true);
        return ((TypeWrapper)item["Wrapper"].ToObject(wrapperType, serializer)).ObjectValue;
    }

    public override bool CanConvert(Type objectType) => objectType == typeof(object);
}
