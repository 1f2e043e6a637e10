/*
 * Firestore record of a purchase: date, ID, contribution count and status flags. A new record
 * starts as not purchased, with PurchasedStatus.Unknown.
 */
using Plugin.Firebase.Firestore;
using System;

namespace FrontSeat.Models
{
    public class PurchaseInfo : IFirestoreObject
    {
        public PurchaseInfo()
        {
            PurchaseStatus = false;
            PurchaseState = PurchasedStatus.Unknown;
        }

        [FirestoreProperty("PurchaseDate")]
        public DateTimeOffset PurchaseDate { get; set; }

        /// <summary>
        /// Has no FirestoreProperty attribute, so this message is not one of the mapped document
        /// fields.
        /// </summary>
        public string ErrorMessage { get; set; }

        [FirestoreProperty("PurchaseId")]
        public string PurchaseId { get; set; }

        [FirestoreProperty("Contributions")]
        public long Contributions { get; set; }

        [FirestoreProperty("PurchaseStatus")]
        public bool PurchaseStatus { get; set; }

        [FirestoreProperty("PurchaseState")]
        public PurchasedStatus PurchaseState { get; set; }
    }
}
