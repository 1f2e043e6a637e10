// Stand-in for Plugin.InAppBilling: the public interface, data types, enums and exception the app names.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(bool enablePendingPurchases = true);
        Task DisconnectAsync();
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null);
        Task<bool> AcknowledgePurchaseAsync(string purchaseToken);
        Task<bool> ConsumePurchaseAsync(string productId, string purchaseToken);
        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
    }

    public enum ItemType
    {
        InAppPurchase, InAppPurchaseConsumable, Subscription
    }

    public enum PurchaseState
    {
        Purchased, Canceled, Purchasing, Failed, Restored, Deferred, PaymentPending, PendingPurchase, Refunded, Unknown
    }

    public enum ConsumptionState
    {
        NoYetConsumed, Consumed
    }

    /// <summary>
    /// Only two of the plugin's error codes are defined here.
    /// </summary>
    public enum PurchaseError
    {
        ItemUnavailable, UserCancelled
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error) : base("Purchase failed: " + error) => PurchaseError = error;

        public PurchaseError PurchaseError { get; }
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }
        public string Name { get; set; }
        public string LocalizedPrice { get; set; }
        public string CurrencyCode { get; set; }
        public string OriginalPrice { get; set; }
    }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }
        public string ProductId { get; set; }
        public string PurchaseToken { get; set; }
        public PurchaseState State { get; set; }
        public DateTime TransactionDateUtc { get; set; }
        public ConsumptionState ConsumptionState { get; set; }
        public bool AutoRenewing { get; set; }
        public bool IsAcknowledged { get; set; }
    }
}
