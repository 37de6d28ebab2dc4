using System.Linq;
using UnityEngine;
using Xunit;

public class CrossPromoTests : Game
{
	/// <summary>
	/// Printed line for opening a store page; tests append a bundle id.
	/// </summary>
	const string store = "OpenURL https://play.google.com/store/apps/details?id=";

	/// <summary>
	/// Texture names hold the image URL the server sent, which App parses.
	/// </summary>
	static string Texture (string name) { return GameObject.Find (name).GetComponent<UITexture> ().mainTexture.name; }

	static string Label (string name) { return GameObject.Find (name).GetComponent<UILabel> ().text; }

	/// <summary>The bundle id in an image URL that the server named.</summary>
	static string App (string imageUrl) { return imageUrl.Split ('/').Last ().Split ('-')[0]; }

	[Fact]
	public void PromoAndDialogShowTheServersAppsAndOpenTheirLinks ()
	{
		Start (true);
		// Both ids are read right after Start, while the promo button and dialog are already
		// showing, and are checked against links later.
		var promoted = App (Texture ("PromoButton"));
		var dialogApp = App (Texture ("DialogImage"));
		Assert.Equal ("New from our studio", Label ("TitleText"));
		Assert.Equal (("Download", "Later"), (Label ("OkButton"), Label ("CancelButton")));
		// The dialog must offer some other app than this id, just as the More Apps list below must
		// not contain its title.
		Assert.NotEqual ("com.obvidor.littledentistdoctor", dialogApp);
		// The menu buttons stay hidden while the dialog is open and return only after Cancel.
		Assert.False (Shows ("PlayButton") || Shows ("RateButton"));
		Assert.Contains (store + dialogApp, Play ("tap OkButton"));
		Play ("tap CancelButton");
		Assert.False (Shows ("DialogPanel"));
		Assert.True (Shows ("PlayButton") && Shows ("RateButton") && Shows ("MoreAppsButton"));
		Assert.Contains (store + promoted, Play ("tap PromoButton"));
	}

	[Fact]
	public void MoreAppsListsTheOtherAppsAndOpensTheirLinks ()
	{
		Start (true);
		Play ("wait 1");
		Play ("tap CancelButton");
		var said = Play ("tap MoreAppsButton");
		// Count splits on the phrase, so this demands exactly one interstitial for this tap.
		Assert.Equal (1, Count (said, "Interstitial shown"));
		Assert.True (Shows ("MoreAppsPanel/CloseButton"));
		// ExitCross belongs to the escape route into this panel, so it must be absent when the
		// panel is opened with the button.
		Assert.False (Shows ("PlayButton") || Shows ("RateButton") || Shows ("PromoButton") || Shows ("MoreAppsButton") || Shows ("ExitCross"));
		var grid = GameObject.Find ("MoreAppsGrid").transform;
		Assert.Equal ("1 2 3 4", string.Join (" ", grid.Select (c => c.name)));
		// Active labels across all four pages' slots: eleven apps in total.
		var labels = grid.SelectMany (c => c).Where (s => s.gameObject.activeSelf).Select (s => s.GetComponent<UILabel> ().text).ToList ();
		Assert.Equal (11, labels.Count);
		Assert.DoesNotContain ("Little Dentist Doctor", labels);
		// The last featured child is named 910, not 10.
		Assert.Equal ("1 2 3 4 5 6 7 8 9 910", string.Join (" ", GameObject.Find ("FeaturedAppsGrid").transform.Select (c => c.name)));
		// Paths are page/slot/InstallButton, so 1/1 is the first slot of the first page and 4/2 is
		// the second slot of the last page.
		Assert.Contains (store + "com.example.pizzamaker", Play ("tap 1/1/InstallButton"));
		Assert.Contains (store + "com.example.spacezoo", Play ("tap 4/2/InstallButton"));
		Assert.Contains (store + "com.example.dressup", Play ("tap FeaturedAppsGrid/9"));
		Play ("tap CloseButton");
		Assert.False (Shows ("MoreAppsPanel"));
		Assert.True (Shows ("PlayButton") && Shows ("RateButton") && Shows ("PromoButton") && Shows ("MoreAppsButton"));
	}

	[Fact]
	public void EscapeOnTheMainMenuOpensTheExitScreenWhoseCrossQuits ()
	{
		Start (true);
		Play ("wait 1");
		Play ("tap CancelButton");
		// Escape on the main menu opens the More Apps panel in exit mode, with an interstitial.
		Assert.Contains ("Interstitial shown", Play ("escape"));
		Assert.True (Shows ("MoreAppsPanel/ExitCross"));
		Assert.False (Application.quit);
		// Only the cross quits, not the escape that opened it.
		Assert.Contains ("Application.Quit", Play ("tap ExitCross"));
	}

	[Fact]
	public void PromoButtonComesBackAfterAGameOverOnlyWhenLoaded ()
	{
		Start (true);
		Play ("tap CancelButton");
		Play ("tap PlayButton");
		Play ("tap char1");
		Play ("wait 4");
		// The promo button is absent after a round.
		Assert.False (Shows ("PromoButton"));
		gameplayProperties.instance.UnHideMoreAppsButtonAfterGameOver ();
		var promo = GameObject.Find ("PromoButton");
		// Unhiding moves the button to this anchor offset and local position.
		Assert.Equal (new Vector2 (-0.14f, -0.08f), promo.GetComponent<UIAnchor> ().relativeOffset);
		Assert.Equal (new Vector3 (-160, 200, 0), promo.transform.localPosition);
		gameplayProperties.instance.AgainChangePromoButtonPosition ();
		// Repositioning hides it again.
		Assert.False (Shows ("PromoButton"));
	}

	[Fact]
	public void WithNothingListeningTheGamePlaysWithoutCrossPromotion ()
	{
		Start (false);
		// With no server, none of the cross-promo UI appears, and unhiding after a game over
		// cannot bring the promo back.
		Assert.False (Shows ("PromoButton") || Shows ("DialogPanel") || Shows ("MoreAppsButton"));
		gameplayProperties.instance.UnHideMoreAppsButtonAfterGameOver ();
		Assert.False (Shows ("PromoButton"));
		Play ("tap PlayButton");
		Assert.True (Shows ("char1"));
	}
}
