// Stand-in for Google Mobile Ads' in-app purchase result (the Play Store billing answer): it always
// answers unpaid, neither successful nor verified.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InAppPurchaseResult : IInAppPurchaseResult
	{
		public InAppPurchaseResult (AndroidJavaObject result) { }

		public bool IsSuccessful { get { return false; } }

		public bool IsVerified { get { return false; } }

		public string ProductId { get { return string.Empty; } }

		public void FinishPurchase () { Host.Print ("[purchase] finished"); }
	}
}
