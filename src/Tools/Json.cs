/*
 * Turns JSON text into plain .NET values by parsing it with System.Text.Json's JsonDocument and
 * walking the element tree recursively, so each element kind becomes a dictionary, list, string,
 * number, bool or null.
 */
using System.Linq;
using System.Text.Json;

namespace FenvaDex.Union
{
    /// <summary>
    /// JSON解析
    /// </summary>
    public static class Json
    {
        /// <summary>
        /// JSON文本转为 Dictionary&lt;string, object&gt;、List&lt;object&gt;、string、long、double、bool 或 null
        /// </summary>
        public static object Deserialize(string json)
        {
            // The document is disposed when the using block ends, so ToObject copies every value
            // out instead of returning JsonElements, which would no longer be valid.
            using (var document = JsonDocument.Parse(json))
            {
                return ToObject(document.RootElement);
            }
        }

        private static object ToObject(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    // If an object repeats a property name, ToDictionary throws ArgumentException.
                    return element.EnumerateObject().ToDictionary(property => property.Name, property => ToObject(property.Value));
                case JsonValueKind.Array:
                    return element.EnumerateArray().Select(ToObject).ToList();
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    // A number that fits in 64 bits comes back as long and any other number as
                    // double, so 42 gives 42L while 1.5 gives 1.5d.
                    return element.TryGetInt64(out var number) ? number : (object)element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                // JSON null ends up here.
                default:
                    return null;
            }
        }
    }
}
