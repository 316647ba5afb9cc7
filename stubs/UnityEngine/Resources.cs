// Stand-in for Unity's Resources and JsonUtility (UnityEngine.dll). An asset is a JSON file named after its path, in any
// Resources folder of the build output, holding the serialized fields of the ScriptableObject that it fills.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        /// <summary>Loads the asset at path once; every later load hands back the same object. Null when there is none.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!Loaded.TryGetValue(path, out var asset))
            {
                var file = Directory.GetDirectories(AppContext.BaseDirectory, "Resources", SearchOption.AllDirectories)
                    .Select(folder => Path.Combine(folder, path + ".json"))
                    .FirstOrDefault(File.Exists);
                if (file == null)
                {
                    return null;
                }

                asset = (Object)Activator.CreateInstance(typeof(T));
                JsonUtility.FromJsonOverwrite(File.ReadAllText(file), asset);
                Loaded[path] = asset;
            }

            return asset as T;
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>Writes what Unity serializes: public fields and private fields marked [SerializeField]; a null string as "".</summary>
        public static string ToJson(object obj)
        {
            using var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream))
            {
                writer.WriteStartObject();
                foreach (var field in SerializedFields(obj.GetType()))
                {
                    writer.WritePropertyName(field.Name);
                    var value = field.GetValue(obj) ?? (field.FieldType == typeof(string) ? "" : null);
                    JsonSerializer.Serialize(writer, value, field.FieldType, Options);
                }

                writer.WriteEndObject();
            }

            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>Sets the serialized fields that the JSON names and leaves the others as they are.</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            var fields = SerializedFields(objectToOverwrite.GetType()).ToDictionary(field => field.Name);
            using var document = JsonDocument.Parse(json);
            foreach (var property in document.RootElement.EnumerateObject())
            {
                if (fields.TryGetValue(property.Name, out var field))
                {
                    field.SetValue(objectToOverwrite, property.Value.Deserialize(field.FieldType, Options));
                }
            }
        }

        /// <summary>
        /// Unity's JsonUtility skips readonly fields and fields marked [NonSerialized]; this stub
        /// reads and writes public readonly fields and public fields marked [NonSerialized] as
        /// well.
        /// </summary>
        private static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(field => field.IsPublic || field.IsDefined(typeof(SerializeField), false));
        }
    }
}
