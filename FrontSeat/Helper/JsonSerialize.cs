/*
 * Converts objects to and from JSON with Newtonsoft.Json and stores a list of strings in
 * Xamarin.Essentials Preferences under the key "SavedList". The list property serialises on set
 * and deserialises on get, so no in-memory copy is kept. The Interface variants add type names, so
 * objects declared as interfaces or base types come back as their concrete types.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace FrontSeat.Helper
{
    public static class JsonSerialize
    {
        public static void DeleteSavedList()
        {
            Preferences.Remove("SavedList");
        }

        /// <summary>
        /// Each get builds a new list from storage, so Add or Remove on the returned list is lost
        /// unless the list is assigned back. A stored JSON null also yields an empty list.
        /// </summary>
        public static List<string> SavedList
        {
            get
            {
                if (Preferences.ContainsKey("SavedList"))
                {
                    return Deserialize<List<string>>(Preferences.Get("SavedList", "")) ?? new List<string>();
                }
                return new List<string>();
            }
            set
            {
                var jvalue = Serialize(value);
                Preferences.Set("SavedList", jvalue);
            }
        }

        public static T Deserialize<T>(string serializedObject)
        {
            return JsonConvert.DeserializeObject<T>(serializedObject);
        }

        /// <summary>
        /// Pairs with SerializeInterface: TypeNameHandling.All reads the $type entries that
        /// SerializeInterface writes and creates those concrete types.
        /// </summary>
        public static T DeserializeInterface<T>(string serializedObject)
        {
            return JsonConvert.DeserializeObject<T>(serializedObject, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All
            });
        }

        public static string Serialize<T>(T objectToSerialize)
        {
            return JsonConvert.SerializeObject(objectToSerialize);
        }

        /// <summary>
        /// Produces indented output with a $type entry on every object, so the string is larger
        /// than Serialize's output for the same value.
        /// </summary>
        public static string SerializeInterface<T>(T objectToSerialize)
        {
            return JsonConvert.SerializeObject(objectToSerialize, Formatting.Indented, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All
            });
        }
    }
}
