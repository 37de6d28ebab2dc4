using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// This is dummy client that will be used on platforms
	/// which are not supported by Google Mobile Ads native SDK.
	/// </summary>
	internal class DummyClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		#region IGoogleMobileAdsClient implementaion

		/// <summary>
		/// The listener is ignored, so this client never raises ad events.
		/// </summary>
		public DummyClient(IAdListener listener)
		{
		}

		#endregion

		#region IBannerClient implementation
		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position)
		{

		}

		public void LoadAd (AdRequest request)
		{

		}

		public void ShowBannerView ()
		{

		}

		public void HideBannerView ()
		{

		}

		public void DestroyBannerView ()
		{

		}
		#endregion

		#region IInterstitialClient implementaion
		public void CreateInterstitialAd (string adUnitId)
		{

		}

		/// <summary>
		/// Always reports loaded, so callers go on to ShowInterstitial, which does nothing here.
		/// </summary>
		public bool IsLoaded ()
		{
            return true;
		}

		public void ShowInterstitial ()
		{

		}

		public void DestroyInterstitial ()
		{

		}
		#endregion
	}
}
