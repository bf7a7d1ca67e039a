// Stands in for the Plugin.InAppBilling 4.x package: the store answers as for a user who has not paid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling.Abstractions
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }
        public string ProductId { get; set; }
        public string PurchaseToken { get; set; }
    }

    /// <summary>
    /// Carries only a message. The package's exception also has a PurchaseError that says why a
    /// purchase failed, for example that the user cancelled it, and this stub has no such value.
    /// </summary>
    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(string message) : base(message)
        {
        }
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(ItemType itemType = ItemType.InAppPurchase);
        Task DisconnectAsync();
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
        Task<InAppBillingPurchase> ConsumePurchaseAsync(string productId, string purchaseToken);
    }
}

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        public static IInAppBilling Current { get; set; } = new InAppBillingImplementation();
    }

    /// <summary>
    /// Nobody pays here: a purchase fails unless a test has itself set the paid purchase with SetPurchase.
    /// </summary>
    public class InAppBillingImplementation : IInAppBilling
    {
        readonly List<(ItemType type, InAppBillingPurchase purchase)> owned = new List<(ItemType, InAppBillingPurchase)>();

        public void SetPurchase(ItemType itemType, InAppBillingPurchase purchase)
        {
            lock (owned)
                owned.Add((itemType, purchase));
        }

        /// <summary>
        /// Always true, since there is no store to reach; the package reports whether billing could
        /// be connected.
        /// </summary>
        public Task<bool> ConnectAsync(ItemType itemType = ItemType.InAppPurchase) => Task.FromResult(true);

        public Task DisconnectAsync() => Task.CompletedTask;

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload)
        {
            lock (owned)
            {
                var paid = owned.FirstOrDefault(o => o.type == itemType && o.purchase.ProductId == productId).purchase;
                if (paid == null)
                    throw new InAppBillingPurchaseException("The payment for " + productId + " was not made.");
                return Task.FromResult(paid);
            }
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            lock (owned)
                return Task.FromResult<IEnumerable<InAppBillingPurchase>>(owned.Where(o => o.type == itemType).Select(o => o.purchase).ToList());
        }

        public Task<InAppBillingPurchase> ConsumePurchaseAsync(string productId, string purchaseToken)
        {
            lock (owned)
            {
                var index = owned.FindIndex(o => o.type == ItemType.InAppPurchase && o.purchase.ProductId == productId && o.purchase.PurchaseToken == purchaseToken);
                if (index < 0)
                    throw new InAppBillingPurchaseException("No purchase of " + productId + " to consume.");
                var purchase = owned[index].purchase;
                owned.RemoveAt(index);
                return Task.FromResult(purchase);
            }
        }
    }
}
