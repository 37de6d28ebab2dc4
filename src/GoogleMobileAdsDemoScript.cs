using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Requests, shows and hides the banner and shows interstitials through the ad clients.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour, IAdListener {
	public static GoogleMobileAdsDemoScript _instance;

	private IGoogleMobileAdsBannerClient bannerView;
	private IGoogleMobileAdsInterstitialClient interstitial;

	void Awake () {
		_instance = this;
		RequestInterstitial ();
	}

	public void RequestBanner () {
		bannerView = new DummyClient (this);
		bannerView.CreateBannerView ("banner", AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest ());
		Debug.Log ("Banner requested");
	}

	public void ShowBanner () {
		bannerView.ShowBannerView ();
		Debug.Log ("Banner shown");
	}

	public void HideBanner () {
		bannerView.HideBannerView ();
		Debug.Log ("Banner hidden");
	}

	void RequestInterstitial () {
		interstitial = new DummyClient (this);
		interstitial.CreateInterstitialAd ("interstitial");
		interstitial.LoadAd (new AdRequest ());
	}

	// Each interstitial is shown once, so the next one is loaded right after.
	public void ShowInterstitial () {
		if (interstitial.IsLoaded ()) {
			interstitial.ShowInterstitial ();
			Debug.Log ("Interstitial shown");
			RequestInterstitial ();
		}
	}
}
