/// <summary>
/// Shows an interstitial with the more apps panel, from the more apps button or as the exit screen.
/// </summary>
public static class AdMediator {
	public static void showInterstitialMoreApps () {
		GoogleMobileAdsDemoScript._instance.ShowInterstitial ();
		gameplayProperties.instance.crossOnMoreApps.SetActive (false);
		MoreApps._instance.moreAppsPanel.SetActive (true);
		// MoreApps.DeactivateMoreApps clears this when the panel closes.
		CrossPromo.presentcrossPromo = true;
	}

	// The exit screen is the same panel with the cross that quits the app.
	public static void showInterstitialExit () {
		showInterstitialMoreApps ();
		gameplayProperties.instance.crossOnMoreApps.SetActive (true);
	}
}
