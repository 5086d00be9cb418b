// Stand-in for the BestHTTP plug-in's JSON decoder: objects become Dictionary<string, object>,
// arrays List<object>, numbers double; text that is not JSON gives null.
using System.Collections.Generic;
using System.Text.Json;

namespace BestHTTP.JSON
{
    public static class Json
    {
        public static object Decode(string json)
        {
            try
            {
                // A null string throws here, whereas BestHTTP's decoder gives null for it.
                using (JsonDocument doc = JsonDocument.Parse(json))
                    return Value(doc.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object Value(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> obj = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject())
                        obj[p.Name] = Value(p.Value);
                    return obj;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray())
                        list.Add(Value(item));
                    return list;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    return e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
