/*
 * Wraps a value in TypeWrapper<T>, where T is the value's runtime type rather than its static
 * type. CreateWrapper keeps the static T for null values and exact matches, and otherwise builds
 * the wrapper by reflection. ObjectValue gives untyped access and is left out of JSON.
 */
using System;
using Newtonsoft.Json;

namespace DortaRia.Core.Utils.Serialization;

public abstract class TypeWrapper
{
    [JsonIgnore]
    public abstract object ObjectValue { get; }

    public static TypeWrapper CreateWrapper<T>(T value)
    {
        if (value == null)
            return new TypeWrapper<T>();

        Type actualType = value.GetType();
        return actualType == typeof(T)
            ? new TypeWrapper<T>(value)
            : (TypeWrapper)Activator.CreateInstance(
                typeof(TypeWrapper<>).MakeGenericType(actualType), value);
    }
}

public sealed class TypeWrapper<T> : TypeWrapper
{
    public TypeWrapper()
    {
    }

    public TypeWrapper(T value)
    {
        Value = value;
    }

    public override object ObjectValue
    {
        get { return Value; }
    }

    public T Value { get; set; }
}
