// Stand-in for Google Mobile Ads' BannerView (GoogleMobileAds.Api): a plain banner that is created at
// a position, loaded, shown, hidden and destroyed, and prints each of these.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		readonly AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.position = position;
			Host.Print ("[banner] created at " + position);
		}

		public void LoadAd (AdRequest request) { Host.Print ("[banner] loaded"); }

		public void Show () { Host.Print ("[banner] shown at " + position); }

		public void Hide () { Host.Print ("[banner] hidden"); }

		public void Destroy () { Host.Print ("[banner] destroyed"); }
	}
}
