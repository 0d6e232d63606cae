/*
 * Keeps only properties that can be set, or that carry an explicit JsonProperty attribute, so
 * read-only computed properties drop out of the JSON.
 */
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace DortaRia.Core.Utils.Serialization;

public class ViewStateContractResolver : DefaultContractResolver
{
    protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
    {
        var members = base.CreateProperties(type, memberSerialization);
        return members.Where(p => p.Writable || p.AttributeProvider?.GetAttributes(typeof(JsonPropertyAttribute), false).Any() == true).ToList();
    }
}
