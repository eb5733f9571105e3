/*
 * Relays the Android Play Store purchase listener to a C# IInAppPurchaseListener: Java calls the
 * private methods by name through AndroidJavaProxy, and each call is forwarded to the wrapped
 * listener.
 */
using GoogleMobileAds.Common;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    internal class InAppPurchaseListener : AndroidJavaProxy
    {

        private IInAppPurchaseListener listener;

        internal InAppPurchaseListener(IInAppPurchaseListener listener)
			: base("com.google.android.gms.ads.purchase.PlayStorePurchaseListener")
        {
            this.listener = listener;
        }

        private bool isValidPurchase(string sku)
        {
            return listener.FireIsValidPurchase(sku);
        }

        private void onInAppPurchaseFinished(AndroidJavaObject result)
        {
            InAppPurchaseResult purchaseResult = new InAppPurchaseResult(result);
            // Results that are unsuccessful or unverified are dropped and never reach the
            // listener.
            if (purchaseResult.IsSuccessful && purchaseResult.IsVerified)
            {
                listener.FireOnInAppPurchaseFinished(purchaseResult);
            }
        }
    }
}
