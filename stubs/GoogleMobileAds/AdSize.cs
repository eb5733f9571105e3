// Stand-in for Google Mobile Ads' AdSize (GoogleMobileAds.Api): the size of a banner.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}
}
