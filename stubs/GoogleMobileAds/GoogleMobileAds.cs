// Stand-in for the Google Mobile Ads plug-in: the ad service is not rebuilt. These are the types that
// src/GoogleMobileAds/Common/DummyClient.cs implements and takes, the ad client on this platform.
namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdRequest
	{
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	public interface IAdListener
	{
	}

	public interface IGoogleMobileAdsBannerClient
	{
		void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position);
		void LoadAd (AdRequest request);
		void ShowBannerView ();
		void HideBannerView ();
		void DestroyBannerView ();
	}

	public interface IGoogleMobileAdsInterstitialClient
	{
		void CreateInterstitialAd (string adUnitId);
		void LoadAd (AdRequest request);
		bool IsLoaded ();
		void ShowInterstitial ();
		void DestroyInterstitial ();
	}
}
