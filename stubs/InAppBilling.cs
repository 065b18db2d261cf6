// Stand-in for the billing service (Plugin.InAppBilling, not served here): a store that answers
// unpaid. Only a test's own call, setting PaymentAccepted, makes it answer with a purchase.
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        static readonly Lazy<InAppBillingImplementation> implementation = new Lazy<InAppBillingImplementation>();

        public static bool IsSupported => true;

        public static InAppBillingImplementation Current => implementation.Value;
    }

    public class InAppBillingImplementation
    {
        public bool PaymentAccepted { get; set; }

        /// <summary>
        /// On Android the store's payment screen reports back here; the stand-in has no such screen.
        /// </summary>
        public static void HandleActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public Task<bool> ConnectAsync()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Null means no purchase was made, as when the buyer does not pay.
        /// </summary>
        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string developerPayload)
        {
            return Task.FromResult(PaymentAccepted ? new InAppBillingPurchase() : null);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }
    }

    public class InAppBillingPurchase
    {
    }
}

namespace Plugin.InAppBilling.Abstractions
{
    public enum ItemType
    {
        InAppPurchase
    }
}
