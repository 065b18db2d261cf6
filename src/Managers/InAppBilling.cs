/*
 * Runs one in-app purchase and turns every outcome into a bool. It returns true only when the
 * store gives back a purchase, and false when billing is unsupported, the connection fails, no
 * purchase comes back or any exception is thrown.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Plugin.InAppBilling;

namespace Ganitha_Podda_2D.Managers
{
    public class InAppBilling
    {
        public async Task<bool> Make(string productId)
        {
            if (!CrossInAppBilling.IsSupported)
                return false;
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync();
                if (!connected)
                {
                    return false;
                }

                var purchase = await billing.PurchaseAsync(productId, Plugin.InAppBilling.Abstractions.ItemType.InAppPurchase, "apppayload");
                if (purchase == null)
                    return false;
                return true;
            }
            catch(Exception)
            {
                return false;
            }
            finally
            {
                // This disconnect still runs after the early return on a failed connection and
                // after a caught exception.
                await billing.DisconnectAsync();
            }
        }

    }
}
