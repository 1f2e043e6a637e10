/*
 * Firestore document shape for a feedback entry: app name and version, a timestamp, contact and
 * device details, the message text and type, and a Solved flag. Each FirestoreProperty attribute
 * names the stored field, so renaming a C# property keeps the stored field name.
 */
using Plugin.Firebase.Firestore;
using System;

namespace FrontSeat.Models
{
    public class Feedback : IFirestoreObject
    {
        [FirestoreProperty("AppName")]
        public string AppName { get; set; }

        [FirestoreProperty("AppVersion")]
        public string AppVersion { get; set; }

        [FirestoreProperty("LatestTime")]
        public DateTimeOffset LatestTime { get; set; }

        [FirestoreProperty("ContactInfo")]
        public string ContactInfo { get; set; }

        [FirestoreProperty("DeviceInfo")]
        public string DeviceInfo { get; set; }

        [FirestoreProperty("Message")]
        public string Message { get; set; }

        [FirestoreProperty("Solved")]
        public bool Solved { get; set; }

        [FirestoreProperty("MessageType")]
        public string MessageType { get; set; }
    }
}
