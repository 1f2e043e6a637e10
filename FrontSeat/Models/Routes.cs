/*
 * Firestore document for a route: full and local prices, start and end location and province, and
 * a timestamp. TaxiSession.HasRouteInfo checks the four location strings before treating a route
 * as usable.
 */
using Plugin.Firebase.Firestore;
using System;

namespace FrontSeat.Models
{
    public class Routes : IFirestoreObject
    {
        [FirestoreProperty("FullPrice")]
        public double FullPrice { get; set; }

        [FirestoreProperty("LocalPrice")]
        public double LocalPrice { get; set; }

        [FirestoreProperty("StartLocation")]
        public string StartLocation { get; set; }

        [FirestoreProperty("LatestTime")]
        public DateTimeOffset LatestTime { get; set; }

        [FirestoreProperty("StartProvince")]
        public string StartProvince { get; set; }

        [FirestoreProperty("EndLocation")]
        public string EndLocation { get; set; }

        [FirestoreProperty("EndProvince")]
        public string EndProvince { get; set; }
    }
}
