// Stand-in for Xamarin.Essentials (Preferences): kept in a JSON file so values outlive a restart.
using System;
using System.IO;
using System.Text.Json.Nodes;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        public static string FilePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FrontSeat", "preferences.json");

        public static bool ContainsKey(string key) => Load().ContainsKey(key);

        public static string Get(string key, string defaultValue) => Read(key, defaultValue);

        public static bool Get(string key, bool defaultValue) => Read(key, defaultValue);

        public static long Get(string key, long defaultValue) => Read(key, defaultValue);

        public static void Set(string key, string value) => Write(key, value == null ? null : JsonValue.Create(value));

        public static void Set(string key, bool value) => Write(key, JsonValue.Create(value));

        public static void Set(string key, long value) => Write(key, JsonValue.Create(value));

        public static void Remove(string key) => Write(key, null);

        private static T Read<T>(string key, T defaultValue)
        {
            JsonNode node;
            return Load().TryGetPropertyValue(key, out node) && node != null ? node.GetValue<T>() : defaultValue;
        }

        // Writes the value (a null value removes the key, as a null string does in Essentials).
        private static void Write(string key, JsonNode value)
        {
            JsonObject values = Load();
            if (value == null)
            {
                values.Remove(key);
            }
            else
            {
                values[key] = value;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, values.ToJsonString());
        }

        private static JsonObject Load()
        {
            string text = File.Exists(FilePath) ? File.ReadAllText(FilePath) : "";
            return string.IsNullOrWhiteSpace(text) ? new JsonObject() : JsonNode.Parse(text) as JsonObject ?? new JsonObject();
        }
    }
}
