// Stand-in for Plugin.InAppBilling: an app store that knows only the products a test stocks and is paid only when a test says so.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        public static IInAppBilling Current { get; } = new InAppBillingImplementation();
    }

    public class InAppBillingImplementation : IInAppBilling
    {
        private readonly Dictionary<string, InAppBillingProduct> products = new Dictionary<string, InAppBillingProduct>();
        private readonly Dictionary<string, InAppBillingPurchase> paid = new Dictionary<string, InAppBillingPurchase>();

        // Test member: gives the store this product and, when paid, a purchase of it (an in-app purchase).
        public void Stock(InAppBillingProduct product, bool paid)
        {
            products[product.ProductId] = product;
            if (paid && !this.paid.ContainsKey(product.ProductId))
            {
                this.paid[product.ProductId] = NewPurchase(product.ProductId, PurchaseState.Purchased);
            }
        }

        /// <summary>
        /// Reports success without connecting, while the plugin binds to the Play billing service
        /// and can return false.
        /// </summary>
        public Task<bool> ConnectAsync(bool enablePendingPurchases = true) => Task.FromResult(true);

        public Task DisconnectAsync() => Task.CompletedTask;

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null)
        {
            if (productId == null || !products.ContainsKey(productId))
            {
                return Task.FromException<InAppBillingPurchase>(new InAppBillingPurchaseException(PurchaseError.ItemUnavailable));
            }
            // No payment sheet is shown: an unstocked-as-paid product gives a fresh PaymentPending
            // purchase that is not kept, so acknowledging or consuming its token later finds
            // nothing.
            return Task.FromResult(paid.TryGetValue(productId, out var made) ? made : NewPurchase(productId, PurchaseState.PaymentPending));
        }

        public Task<bool> AcknowledgePurchaseAsync(string purchaseToken)
        {
            var purchase = Find(purchaseToken);
            if (purchase != null)
            {
                purchase.IsAcknowledged = true;
            }
            return Task.FromResult(purchase != null);
        }

        public Task<bool> ConsumePurchaseAsync(string productId, string purchaseToken)
        {
            var purchase = Find(purchaseToken);
            if (purchase == null || purchase.ProductId != productId)
            {
                return Task.FromResult(false);
            }
            purchase.ConsumptionState = ConsumptionState.Consumed;
            return Task.FromResult(true);
        }

        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
        {
            var found = productIds.Where(products.ContainsKey).Distinct().Select(id => products[id]).ToList();
            return Task.FromResult<IEnumerable<InAppBillingProduct>>(found);
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            // Every paid purchase here is of a product stocked as an in-app purchase.
            var found = itemType == ItemType.InAppPurchase ? paid.Values.ToList() : new List<InAppBillingPurchase>();
            return Task.FromResult<IEnumerable<InAppBillingPurchase>>(found);
        }

        private InAppBillingPurchase Find(string purchaseToken) => paid.Values.FirstOrDefault(p => p.PurchaseToken == purchaseToken);

        private static InAppBillingPurchase NewPurchase(string productId, PurchaseState state)
        {
            return new InAppBillingPurchase
            {
                Id = Guid.NewGuid().ToString(),
                ProductId = productId,
                PurchaseToken = Guid.NewGuid().ToString(),
                State = state,
                TransactionDateUtc = DateTime.UtcNow,
                ConsumptionState = ConsumptionState.NoYetConsumed
            };
        }
    }
}
