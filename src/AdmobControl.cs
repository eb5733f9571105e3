using GoogleMobileAds.Api;

/// <summary>
/// The game's one AdMob banner; each screen requests it at its own position.
/// </summary>
public static class AdmobControl
{
	private static string adUnitId = "YOUR_ADMOB_BANNER_ID";

	private static BannerView bannerView;

	/// <summary>
	/// A new request replaces the banner of the screen before.
	/// </summary>
	public static void RequestBanner (AdPosition position)
	{
		if (bannerView != null)
			bannerView.Destroy ();
		bannerView = new BannerView (adUnitId, AdSize.Banner, position);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
	}

	public static void showBanner ()
	{
		bannerView.Show ();
	}

	public static void hideBanner ()
	{
		bannerView.Hide ();
	}
}
