/*
 * Serializes PointF arrays as nested [x, y] pairs and reads that shape back; for example, two
 * points become [[1,2],[3,4]]. A null array maps to JSON null in both directions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Newtonsoft.Json;

namespace DortaRia.Core.Utils.Serialization;

class PointFArrayConverter : JsonConverter<PointF[]>
{
    public override void WriteJson(JsonWriter writer, PointF[] value, JsonSerializer serializer)
    {
        if (value == null)
        {
            writer.WriteNull();
            return;
        }

        writer.WriteStartArray();

        foreach (PointF point in value)
        {
            writer.WriteStartArray();
            writer.WriteValue(point.X);
            writer.WriteValue(point.Y);
            writer.WriteEndArray();
        }

        writer.WriteEndArray();
    }

    public override PointF[] ReadJson(JsonReader reader, Type objectType, PointF[] existingValue, bool hasExistingValue, JsonSerializer serializer)
    {
        if (reader.TokenType == JsonToken.Null)
            return null;

        List<PointF> list = new List<PointF>();

        // StartArray
        reader.Read();

        // Each pass starts on a pair's opening bracket and ends on the token after its closing
        // bracket, so the loop stops on the outer array's closing bracket.
        while (reader.TokenType != JsonToken.EndArray)
        {
            // StartArray
            reader.Read();

            // Convert.ToSingle accepts both the integer and floating-point values the reader
            // yields.
            float x = Convert.ToSingle(reader.Value);
            reader.Read();
            float y = Convert.ToSingle(reader.Value);
            reader.Read();

            // EndArray
            reader.Read();

            list.Add(new PointF(x, y));
        }

        return list.ToArray();
    }
}
