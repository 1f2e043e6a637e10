/*
 * Wraps the Plugin.InAppBilling store client to buy one-time items, consumables and subscriptions,
 * to read localized prices, and to check what the user already owns. Each public store method
 * connects, makes its store calls, and disconnects in a finally block, so every call opens and
 * closes its own connection. Purchases the store reports as still in progress are added to a JSON
 * list kept in Xamarin.Essentials Preferences under "PendingTransactions", which is the only state
 * shared between calls. Store states are turned into the app's PurchasedStatus by
 * GetPurchaseState. Purchase returns that enum, PurchaseConsumable and Subscribe return a
 * PurchaseInfo with a success flag and message, and the price and ownership queries swallow
 * exceptions and return an empty string or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FrontSeat.Helper;
using FrontSeat.Models;
using Plugin.InAppBilling;
using Xamarin.Essentials;

namespace FrontSeat.Core.IAP
{
    /// <summary>
    /// Static and holds no fields, so the app-wide preference entry read and written by
    /// PendingTransactions is the only thing that persists between calls.
    /// </summary>
    public static class Purchases
    {
        /// <summary>
        /// Each get builds a new list from the stored JSON, so changing the returned list saves
        /// nothing until it is assigned back through the setter, which overwrites the whole stored
        /// value.
        /// </summary>
        public static List<InAppBillingPurchase> PendingTransactions {
            get
            {
                if (Preferences.ContainsKey("PendingTransactions"))
                {
                    // The null-coalescing fallback covers stored text that deserializes to null,
                    // so callers still get an empty list instead of null.
                    return JsonSerialize.Deserialize<List<InAppBillingPurchase>>(Preferences.Get("PendingTransactions", "")) ?? new List<InAppBillingPurchase>();
                }
                else
                {
                    // No entry has been saved yet, so there are no pending purchases.
                    return new List<InAppBillingPurchase>();
                }
            }
            set
            {
                var json = JsonSerialize.Serialize(value);
                Preferences.Set("PendingTransactions", json);
            }
        }

        /// <summary>
        /// Read, append and write back through the property so the new entry is saved. Nothing
        /// checks for duplicates, so adding the same purchase twice stores it twice.
        /// </summary>
        public static void AddPendingTransaction(InAppBillingPurchase purchase)
        {
            List<InAppBillingPurchase> pending = PendingTransactions;
            pending.Add(purchase);
            PendingTransactions = pending;
        }
        
        public static async void CheckAllPendingTransations()
        {
        }

        /// <summary>
        /// Returns Unknown unless a branch below sets another status. Purchased and Restored give
        /// Purchased, PaymentPending and PendingPurchase give Pending, and Failed gives Failed.
        /// Purchasing is saved as pending but still returns Unknown. Other states, such as
        /// Canceled, match no branch and return Unknown without a dialog. For example, a store
        /// result of PaymentPending is appended to the preference list, an alert is shown, and
        /// Pending is returned.
        /// </summary>
        public static async Task<PurchasedStatus> Purchase(string productId)
        {
            PurchasedStatus StateOfPurchase = PurchasedStatus.Unknown;
            try
            {
                // When the store cannot be reached, the user is told and Unknown is returned.
                // Because this return is inside the try block, the finally block still
                // disconnects.
                if (!await CrossInAppBilling.Current.ConnectAsync(true))
                {
                    await UserDiologs.Alert("Purchase Unsuccessful", "Could not connect, please check your internet connection and try again", "Ok");
                    Debug.Print("could not connect");
                    return StateOfPurchase;
                }
                // Requests a one-time, non-subscription product. A null result is handled below as
                // a general failure.
                var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, ItemType.InAppPurchase, null);

                if (purchase == null)
                {
                    await UserDiologs.Alert("Purchase Unsuccessful", "A purchase could not be completed, something went wrong, please try again", "Ok");
                    Debug.Print("Purchase is null");
                }
                else if (purchase.State == PurchaseState.Purchased)
                {
                    var id = purchase.Id;
                    var token = purchase.PurchaseToken;
                    var state = purchase.State;
                    Debug.Print("Token = " + purchase.PurchaseToken);
                    Debug.Print("ID = " + purchase.Id);
                    Debug.Print("State = " + purchase.State);
                    // The status is set before acknowledging. If AcknowledgePurchaseAsync throws,
                    // the catch below shows a failure alert, but the method still returns
                    // Purchased, because the catch blocks leave StateOfPurchase unchanged.
                    StateOfPurchase = PurchasedStatus.Purchased;
                    await CrossInAppBilling.Current.AcknowledgePurchaseAsync(purchase.PurchaseToken);
                    await UserDiologs.Alert("Purchase Success", "Your purchase was completed successfully. Thank you for showing your support", "Ok");
                }
                // Payment is to be accepted pending
                else if (purchase.State == PurchaseState.Purchasing)
                {
                    await UserDiologs.Alert("Purchase Currently Processing", "Please wait a few minutes then restart your App to see changes", "Ok");
                    // The transaction is kept in preferences for later checks, but the returned
                    // status stays Unknown, unlike the branch just below.
                    AddPendingTransaction(purchase);
                }
                else if (purchase.State == PurchaseState.PaymentPending || purchase.State == PurchaseState.PendingPurchase)
                {
                    AddPendingTransaction(purchase);
                    StateOfPurchase = PurchasedStatus.Pending;
                    await UserDiologs.Alert("Purchase Currently Processing", "Please wait a few minutes then restart your App to see changes", "Ok");
                }
                else if (purchase.State == PurchaseState.Restored)
                {
                    // A restored purchase counts as owned and is acknowledged the same way as a
                    // new one.
                    StateOfPurchase = PurchasedStatus.Purchased;
                    await CrossInAppBilling.Current.AcknowledgePurchaseAsync(purchase.PurchaseToken);
                    await UserDiologs.Alert("Purchase Restored Successfully", "Your purchase restoration was completed. Thank you for your showing support", "Ok");
                }
                else if (purchase.State == PurchaseState.Failed)
                {
                    StateOfPurchase = PurchasedStatus.Failed;
                    await UserDiologs.Alert("Purchase Failed", "Something went wrong, a purchase could not be made, please try again", "Ok");
                }
            }
            catch (InAppBillingPurchaseException ex)
            {
                // PurchaseError is the enum the plugin attaches to billing failures. Its name is
                // shown to the user as-is, and the method returns Unknown.
                await UserDiologs.Alert("Purchase Unsuccessful", "A purchase could not be completed.\n" + ex.PurchaseError.ToString(), "Ok");
                Debug.Print(ex.PurchaseError.ToString());
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                await UserDiologs.Alert("Purchase Unsuccessful", "A purchase could not be completed.\n" + ex.Message, "Ok");
            }
            finally
            {
                // Runs on every exit from the try block, including the early return above and both
                // catch blocks, so the connection is closed even when a dialog or store call
                // fails.
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            // Reached after the try or a catch block finishes without returning.
            return StateOfPurchase;
        }

        /// <summary>
        /// Maps only five store states. Any other state, including Purchasing, PaymentPending and
        /// Restored, returns Unknown. So PendingPurchase maps to Pending while PaymentPending maps
        /// to Unknown, and a restored purchase shows up in PurchaseInfo as Unknown even when
        /// PurchaseStatus is true.
        /// </summary>
        private static PurchasedStatus GetPurchaseState(PurchaseState state)
        {
            if (state == PurchaseState.Purchased)
            {
                return PurchasedStatus.Purchased;
            }

            if (state == PurchaseState.Failed)
            {
                return PurchasedStatus.Failed;
            }
            if (state == PurchaseState.Canceled)
            {
                return PurchasedStatus.Cancelled;
            }
            if (state == PurchaseState.PendingPurchase)
            {
                return PurchasedStatus.Pending;
            }

            if (state == PurchaseState.Refunded)
            {
                return PurchasedStatus.Refunded;
            }
            return PurchasedStatus.Unknown;
        }

        /// <summary>
        /// Every path returns a PurchaseInfo. PurchaseStatus is true only for Purchased and
        /// Restored. Dialogs appear only for a failed connection, a null purchase and exceptions.
        /// The other outcomes are silent and left to the caller through ErrorMessage and
        /// PurchaseState.
        /// </summary>
        public static async Task<PurchaseInfo> PurchaseConsumable(string productId)
        {
            PurchaseInfo result;

            try
            {
                if (!await CrossInAppBilling.Current.ConnectAsync(true))
                {
                    await UserDiologs.Alert("Purchase Unsuccessful", "Could not connect, please check your internet connection and try again", "Ok");
                    Debug.Print("could not connect");

                    // Each "return result = ..." assigns the local and returns the same object.
                    // The local is not read anywhere else.
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = false,
                        ErrorMessage = "Could not connect to the Store, check your Internet connection"
                    };
                }

                var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, ItemType.InAppPurchase, null);

                if (purchase == null)
                {
                    await UserDiologs.Alert("Purchase Unsuccessful", "A purchase could not be completed, something went wrong, please try again", "Ok");
                    Debug.Print("Purchase is null");
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = false,
                        ErrorMessage = "Purchase could not be completed; something went wrong, please try again"
                    };
                }

                if (purchase.State == PurchaseState.Purchased)
                {
                    // The purchase is acknowledged first and then consumed by productId and token.
                    // Consuming removes the item from the user's owned products so the same
                    // productId can be bought again. If either call throws, the general catch
                    // returns a failed PurchaseInfo even though payment went through.
                    await CrossInAppBilling.Current.AcknowledgePurchaseAsync(purchase.PurchaseToken);

                    await CrossInAppBilling.Current.ConsumePurchaseAsync(productId, purchase.PurchaseToken);

                    var id = purchase.Id;
                    var token = purchase.PurchaseToken;
                    var state = purchase.State;
                    Debug.Print("Token = " + purchase.PurchaseToken);
                    Debug.Print("ID = " + purchase.Id);
                    Debug.Print("State = " + purchase.State);
                    var status = purchase.State;


                    // GetPurchaseState(Purchased) gives Purchased. The store's transaction time
                    // and id are copied so the caller can record the sale.
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = true,
                        PurchaseDate = purchase.TransactionDateUtc,
                        PurchaseId = purchase.Id,
                        PurchaseState = GetPurchaseState(purchase.State),
                        ErrorMessage = ""
                    };
                }

                // Saved for later checks. GetPurchaseState maps Purchasing to Unknown, so the
                // caller sees Unknown with the message "Still purchasing".
                if (purchase.State == PurchaseState.Purchasing)
                {
                    AddPendingTransaction(purchase);
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = false,
                        PurchaseState = GetPurchaseState(purchase.State),
                        ErrorMessage = "Still purchasing"
                    };
                }
                
                // Both pending states are saved. Their PurchaseState differs: PendingPurchase
                // gives Pending and PaymentPending gives Unknown.
                if (purchase.State == PurchaseState.PaymentPending || purchase.State == PurchaseState.PendingPurchase)
                {
                    AddPendingTransaction(purchase);
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = false,
                        PurchaseState = GetPurchaseState(purchase.State),
                        ErrorMessage = "Payment Pending"
                    };
                }

                // A restored consumable is acknowledged but not consumed, and its PurchaseState
                // comes back as Unknown because GetPurchaseState has no case for Restored.
                // ErrorMessage is not set here.
                if (purchase.State == PurchaseState.Restored)
                {
                    await CrossInAppBilling.Current.AcknowledgePurchaseAsync(purchase.PurchaseToken);
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = true,
                        PurchaseState = GetPurchaseState(purchase.State)
                    };
                }

                if (purchase.State == PurchaseState.Failed)
                {
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = false,
                        PurchaseState = GetPurchaseState(purchase.State),
                        ErrorMessage = "Purchase failed"
                    };
                }

                // Catches store states that no branch above handles, such as Canceled.
                return result = new PurchaseInfo()
                {
                    PurchaseStatus = false,
                    PurchaseState = GetPurchaseState(PurchaseState.Unknown),
                    ErrorMessage = "Something went wrong"
                };
            }
            catch (InAppBillingPurchaseException ex)
            {
                await UserDiologs.Alert("Purchase Unsuccessful", "A purchase could not be completed.\n" + ex.PurchaseError.ToString(), "Ok");
                Debug.Print(ex.PurchaseError.ToString());
                // The billing error's enum name becomes ErrorMessage, so callers can tell store
                // errors apart from the connection and null-purchase messages.
                return result = new PurchaseInfo()
                {
                    PurchaseStatus = false,
                    PurchaseState = GetPurchaseState(PurchaseState.Unknown),
                    ErrorMessage = ex.PurchaseError.ToString()
                };
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                await UserDiologs.Alert("Purchase Unsuccessful", "A purchase could not be completed.\n" + ex.Message, "Ok");
                // Any other exception, including one from acknowledging or consuming, is reported
                // with its message text.
                return result = new PurchaseInfo()
                {
                    PurchaseStatus = false,
                    PurchaseState = GetPurchaseState(PurchaseState.Unknown),
                    ErrorMessage = ex.Message
                };
            }                
            finally
            {
                // Runs after the return value has been built, so the connection is closed before
                // the caller gets the result.
                await CrossInAppBilling.Current.DisconnectAsync();
            }

        }

        /// <summary>
        /// Same flow as PurchaseConsumable but with the subscription product type, and with no
        /// consume step, so a subscription stays owned. The branches form an if/else chain with no
        /// final else. A state that matches none of them, such as Canceled, leaves the try block
        /// normally and reaches the return at the end of the method.
        /// </summary>
        public static async Task<PurchaseInfo> Subscribe(string productId)
        {
            PurchaseInfo result;
           
            try
            {
                if (!await CrossInAppBilling.Current.ConnectAsync(true))
                {
                    await UserDiologs.Alert("Purchase Unsuccessful", "Could not connect, please check your internet connection and try again", "Ok");
                    Debug.Print("could not connect");

                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = false,
                        PurchaseState = GetPurchaseState(PurchaseState.Unknown),
                        ErrorMessage = "Could not connect to the store, please check your internet connection"
                    };
                }

                // ItemType.Subscription is what makes the store treat productId as a subscription
                // and not a one-time item.
                var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, ItemType.Subscription, null);

                if (purchase == null)
                {
                    await UserDiologs.Alert("Subscription Unsuccessful", "A subscription could not be completed, something went wrong, please try again", "Ok");
                    Debug.Print("Purchase is null");
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = false,
                        ErrorMessage = "Something went wrong, please try again",
                        PurchaseState = GetPurchaseState(PurchaseState.Unknown)
                    };
                }
                else if (purchase.State == PurchaseState.Purchased)
                {

                    var id = purchase.Id;
                    var token = purchase.PurchaseToken;
                    var state = purchase.State;
                    Debug.Print("Token = " + purchase.PurchaseToken);
                    Debug.Print("ID = " + purchase.Id);
                    Debug.Print("State = " + purchase.State);
                    var status = purchase.State;

                    // Acknowledged after logging, and only in this state and Restored. Pending
                    // subscriptions are stored but not acknowledged here.
                    await CrossInAppBilling.Current.AcknowledgePurchaseAsync(purchase.PurchaseToken);
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = true,
                        PurchaseState = GetPurchaseState(purchase.State),
                        PurchaseDate = purchase.TransactionDateUtc,
                        PurchaseId = purchase.Id,
                        ErrorMessage = ""
                    };
                }
                else if (purchase.State == PurchaseState.Purchasing)
                {
                    // Stored in the same pending list as one-time purchases, and the list does not
                    // record the product type.
                    AddPendingTransaction(purchase);
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = false,
                        ErrorMessage = "Still purchasing",
                        PurchaseState = GetPurchaseState(purchase.State)
                    };
                }
                else if (purchase.State == PurchaseState.PaymentPending || purchase.State == PurchaseState.PendingPurchase)
                {
                    AddPendingTransaction(purchase);
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = false,
                        ErrorMessage = "Payment Pending",
                        PurchaseState = GetPurchaseState(purchase.State)
                    };
                }
                else if (purchase.State == PurchaseState.Restored)
                {

                    // A restored subscription is acknowledged and reported as a success, with
                    // PurchaseState Unknown and no date or id.
                    await CrossInAppBilling.Current.AcknowledgePurchaseAsync(purchase.PurchaseToken);
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = true,
                        PurchaseState = GetPurchaseState(purchase.State)
                    };
                }
                else if (purchase.State == PurchaseState.Failed)
                {
                    return result = new PurchaseInfo()
                    {
                        PurchaseStatus = false,
                        ErrorMessage = "Purchasing Failed",
                        PurchaseState = GetPurchaseState(purchase.State)
                    };
                }
            }
            catch (InAppBillingPurchaseException ex)
            {
                // Subscription billing errors show a subscription-titled alert. Other exceptions
                // below use the generic purchase title.
                await UserDiologs.Alert("subscription Unsuccessful", "A purchase could not be completed.\n" + ex.PurchaseError.ToString(), "Ok");
                Debug.Print(ex.PurchaseError.ToString());
                return result = new PurchaseInfo()
                {
                    PurchaseStatus = false,
                    ErrorMessage = ex.PurchaseError.ToString(),
                    PurchaseState = GetPurchaseState(PurchaseState.Unknown)
                };
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                await UserDiologs.Alert("Purchase Unsuccessful", "A purchase could not be completed.\n" + ex.Message, "Ok");
                return result = new PurchaseInfo()
                {
                    PurchaseStatus = false,
                    ErrorMessage = ex.Message,
                    PurchaseState = GetPurchaseState(PurchaseState.Unknown)
                };
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            // Reached only when the store returned a non-null purchase in a state none of the
            // branches above handle, after the finally block has disconnected.
            return result = new PurchaseInfo()
            {
                PurchaseStatus = false,
                ErrorMessage = "something went wrong",
                PurchaseState = GetPurchaseState(PurchaseState.Unknown)
            };
           
        }

        /// <summary>
        /// Returns "LocalizedPrice CurrencyCode". For example, a LocalizedPrice of "$0.99" with
        /// CurrencyCode "USD" gives "$0.99 USD". An empty string means no connection, no matching
        /// product, or a caught exception, and callers cannot tell these apart.
        /// </summary>
        public static async Task<string> GetPurchaseItemPrice(string productId)
        {
            var billing = CrossInAppBilling.Current;
            string CurrentPrice = "";
            try
            {
                var productIds = new string[] { productId };
                var connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    Debug.Print("Could not connect to the store");

                    // Exits through the finally block, so the disconnect still runs.
                    return "";
                }
                var itemInfo = await billing.GetProductInfoAsync(ItemType.InAppPurchase, productIds);
                // If the store returns more than one item, each one overwrites CurrentPrice, so
                // the last item's price is returned.
                foreach (var item in itemInfo)
                {
                    CurrentPrice = item.LocalizedPrice + " " + item.CurrencyCode;
                }
            }
            catch (InAppBillingPurchaseException ex)
            {
                Debug.Print("Something went wrong. ");
                Debug.Print(ex.Message);
            }
            catch (Exception ex)
            {
                Debug.Print("Something went wrong. ");
                Debug.Print(ex.Message);
            }
            finally
            {
                await billing.DisconnectAsync();
            }
            return CurrentPrice;

        }

        /// <summary>
        /// Same as GetPurchaseItemPrice but asks the store for subscription products. OriginalPrice
        /// is only logged, and the returned text is still the localized price with its currency
        /// code.
        /// </summary>
        public static async Task<string> GetSubscriptionItemPrice(string productId)
        {
            var billing = CrossInAppBilling.Current;
            string CurrentPrice = "";
            try
            {
                var productIds = new string[] { productId };
                var connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    Debug.Print("Could not connect to the store");

                    return "";
                }
                var itemInfo = await billing.GetProductInfoAsync(ItemType.Subscription, productIds);
                foreach (var item in itemInfo)
                {
                    Debug.Print("The original price = " + item.OriginalPrice);
                    CurrentPrice = item.LocalizedPrice + " " + item.CurrencyCode;
                }
            }
            catch (InAppBillingPurchaseException ex)
            {
                Debug.Print("Something went wrong. ");
                Debug.Print(ex.Message);
            }
            catch (Exception ex)
            {
                Debug.Print("Something went wrong. ");
                Debug.Print(ex.Message);
            }
            finally
            {
                await billing.DisconnectAsync();
            }
            return CurrentPrice;

        }

        /// <summary>
        /// Looks for the first subscription purchase with a matching productId and returns its
        /// AutoRenewing flag. A subscription the store still lists but that will not renew gives
        /// false. Connection failures and exceptions also give false, so false does not mean the
        /// store confirmed there is no subscription.
        /// </summary>
        public static async Task<bool> IsSubscribed(string productId)
        {
            var billing = CrossInAppBilling.Current;
            var StateOfPurchase = false;
            try
            {
                var connected = await billing.ConnectAsync(true);

                if (!connected)
                {
                    return false;
                }

                var item = await billing.GetPurchasesAsync(ItemType.Subscription);
                // The Any check guarantees the loop below finds a match. The null check guards
                // against a store call that returns no collection.
                if (item != null && item.Any(p => p.ProductId == productId))
                {
                    foreach (var transaction in item)
                    {
                        if (transaction.ProductId == productId)
                        {
                            var id = transaction.Id;
                            var token = transaction.PurchaseToken;
                            var state = transaction.State;
                            Debug.Print("Token = " + token);
                            Debug.Print("ID = " + id);
                            Debug.Print("State = " + state);
                            Debug.Print("ConsumptionState = " + transaction.ConsumptionState);

                            // The PurchaseInfo built here is never returned. Only AutoRenewing
                            // decides the result.
                            var result = new PurchaseInfo()
                            {
                                PurchaseStatus = true,
                                PurchaseDate = transaction.TransactionDateUtc,
                                PurchaseId = transaction.Id,
                                PurchaseState = GetPurchaseState(transaction.State),
                                ErrorMessage = ""
                            };
                            
                            StateOfPurchase = transaction.AutoRenewing;

                            // Only the first matching transaction is checked, even if the store
                            // lists several for the same product.
                            break;
                        }

                    }
                }
                else
                {
                    StateOfPurchase = false;
                }

            }
            catch (InAppBillingPurchaseException ex)
            {
                Debug.Print("Error: " + ex.Message);
            }
            catch (Exception ex)
            {
                Debug.Print("Error: " + ex.Message);
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return StateOfPurchase;
        }

        /// <summary>
        /// True when the store's one-time purchase list has any entry for productId, whatever that
        /// entry's State is. False covers no entry, no connection and caught exceptions alike.
        /// </summary>
        public static async Task<bool> WasItemPurchased(string productId)
        {

            var billing = CrossInAppBilling.Current;
            var StateOfPurchase = false;
            try
            {
                var connected = await billing.ConnectAsync(true);

                if (!connected)
                {
                    return false;
                }

                var item = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
                // Ownership is checked against the store's current purchase list, not against the
                // preference list of pending transactions.
                if (item != null && item.Any(p => p.ProductId == productId))
                {
                    foreach (var transaction in item)
                    {
                        if (transaction.ProductId == productId)
                        {
                            // Set before logging and before looking at the state, so a match
                            // counts as purchased even if the transaction is still pending.
                            StateOfPurchase = true;
                            var id = transaction.Id;
                            var token = transaction.PurchaseToken;
                            var state = transaction.State;
                            Debug.Print("Token = " + token);
                            Debug.Print("ID = " + id);
                            Debug.Print("State = " + state);
                            Debug.Print("ConsumptionState = " + transaction.ConsumptionState);
                            break;
                        }
                    }
                }

            }
            catch (InAppBillingPurchaseException ex)
            {
                // Exceptions are logged and swallowed, so StateOfPurchase keeps whatever value it
                // had when the exception was thrown.
                Debug.Print("Error: " + ex.Message);
            }
            catch (Exception ex)
            {
                Debug.Print("Error: " + ex.Message);
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return StateOfPurchase;
        }
    }
}
