/*
 * Keeps device-local settings in Xamarin.Essentials Preferences: a list of TaxiSession objects
 * stored as one JSON string, and two purchase flags stored as booleans. Each property reads or
 * writes its own fixed key directly on every access, so nothing is held in memory.
 */
using System.Collections.Generic;
using Xamarin.Essentials;
using FrontSeat.Helper;
using FrontSeat.Models;

namespace FrontSeat.Core.Storage.Local
{
    //Store,Get Local values in Preferences
    public class AppSettings
    {
        #region SavedTaxiSessions

        /// <summary>
        /// The getter builds a new list from the stored JSON on each read, so changing the returned
        /// list saves nothing; assign the whole list back to persist it.
        /// </summary>
        public static List<TaxiSession> SavedTaxiSessions
        {
            get
            {
                if (Preferences.ContainsKey("SavedTaxiSessions"))
                {
                    // If the key is present but deserializes to null, an empty list is returned
                    // instead.
                    return JsonSerialize.Deserialize<List<TaxiSession>>(Preferences.Get("SavedTaxiSessions", "")) ?? new List<TaxiSession>();
                }
                return new List<TaxiSession>();
            }
            set
            {
                var jsonFile = JsonSerialize.Serialize(value);
                Preferences.Set("SavedTaxiSessions", jsonFile);
            }
        }
        #endregion

        #region Bill
        public static bool AllAdsPurchased
        {
            get
            {
                // An absent key reads as false.
                return Preferences.Get("AllAdsPurchased", false);
            }
            set
            {
                Preferences.Set("AllAdsPurchased", value);
            }
        }
        public static bool FullScreenAdsPurchased
        {
            get
            {
                return Preferences.Get("FullScreenAdsPurchased", false);
            }
            set
            {
                Preferences.Set("FullScreenAdsPurchased", value);
            }
        }
        #endregion
    }
}
