// The engine's part, as the example plays it: builds the scene that ../shared/scene.md lists, the
// objects and their components, with the fields filled as the scene's inspector fills them.
using UnityEngine;

public static class Scene
{
	static GameObject Make (string name, GameObject parent, bool active = true)
	{
		var o = new GameObject (name);
		if (parent)
			o.transform.parent = parent.transform;
		o.SetActive (active);
		return o;
	}

	static T Add<T> (GameObject o) where T : Component, new() { return o.AddComponent<T> (); }

	/// <summary>A tappable object: a collider and a button whose click runs target's method.</summary>
	static GameObject Button (string name, GameObject parent, MonoBehaviour target, string method, bool active = true)
	{
		var o = Make (name, parent, active);
		Add<BoxCollider> (o);
		var button = Add<UIButton> (o);
		if (target)
			button.onClick.Add (new EventDelegate (target, method));
		return o;
	}

	/// <summary>Gives a panel its back button, which the scripts wire themselves.</summary>
	static GameObject WithPreviousButton (GameObject parent)
	{
		var o = Make ("PreviousButton", parent);
		Add<BoxCollider> (o);
		Add<UIEventTrigger> (o);
		return parent;
	}

	public static void Build ()
	{
		var root = Make ("UI Root", null);
		var prefabs = Make ("Prefabs", null, false);
		var gp = Add<gameplayProperties> (root);
		Add<GoogleMobileAdsDemoScript> (Make ("Ads", null));
		var sound = Add<SoundManager> (Make ("SoundManager", null));
		sound.audioSource1 = Add<AudioSource> (Make ("Effects", sound.gameObject));
		sound.audioSource2 = Add<AudioSource> (Make ("Music", sound.gameObject));
		sound.audioSource3 = Add<AudioSource> (Make ("Voice", sound.gameObject));
		sound.buttonSound = new AudioClip ("buttonSound");
		sound.buttonClick = new AudioClip ("buttonClick");
		sound.backGroundMusic = new AudioClip ("backGroundMusic");
		sound.gorillaSound = new AudioClip ("gorillaSound");
		var crossPromo = Add<CrossPromo> (Make ("CrossPromo", null));
		var moreApps = Add<MoreApps> (Make ("MoreApps", null));

		gp.char1Gameplay = WithPreviousButton (Make ("MainGamePlayPanelForCharacter1", root));
		gp.char2Gameplay = WithPreviousButton (Make ("MainGamePlayPanelForCharacter2", root));
		gp.char3Gameplay = WithPreviousButton (Make ("MainGamePlayPanelForCharacter3", root));
		gp.char4Gameplay = WithPreviousButton (Make ("MainGamePlayPanelForCharacter4", root));

		gp.selectionMenu = Make ("MainCharacterSelectionPanel", prefabs);
		var texts = new GameObject[4];
		for (int i = 0; i < 4; i++)
			texts[i] = Make ("text" + (i + 1), gp.selectionMenu);
		var places = new[] { new Vector3 (-100, 100, 0), new Vector3 (100, 100, 0), new Vector3 (-100, -140, 0), new Vector3 (100, -140, 0) };
		for (int i = 0; i < 4; i++) {
			var character = Add<characterSelection> (Make ("char" + (i + 1), gp.selectionMenu));
			character.text1 = texts[0];
			character.text2 = texts[1];
			character.text3 = texts[2];
			character.text4 = texts[3];
			var o = character.gameObject;
			Add<BoxCollider> (o);
			Add<SpriteRenderer> (o);
			Add<TweenScale> (o);
			Add<TweenPosition> (o);
			Add<TweenRotation> (o);
			Add<UIButton> (o).onClick.Add (new EventDelegate (character.ZoomCharacter));
			o.transform.localPosition = places[i];
			o.transform.localScale = new Vector3 (25, 25, 1);
			o.transform.localRotation = Quaternion.Euler (0, 0, 8);
			Add<SpriteRenderer> (Make (o.name + "bg", o));
		}
		WithPreviousButton (gp.selectionMenu);

		gp.mainMenu = Make ("MainMenu", root);
		gp.playButton = Button ("PlayButton", gp.mainMenu, gp, "MainCharacterScreen");
		var rateButton = Make ("RateButton", gp.mainMenu);
		Button ("SoundButton", gp.mainMenu, gp, "SoundButtonOnOff");
		Button ("FacebookButton", gp.mainMenu, gp, "facebook");
		gp.moreAppsButton = Button ("MoreAppsButton", root, moreApps, "CallMoreApps", false);
		gp.promoButton = Button ("PromoButton", root, crossPromo, "PromoImageClick", false);
		Add<UIAnchor> (gp.promoButton);

		crossPromo.promoImage = Add<UITexture> (gp.promoButton);
		gp.DialogPanel = crossPromo.dialogBox = Make ("DialogPanel", root, false);
		crossPromo.dialogBoxImage = Add<UITexture> (Make ("DialogImage", gp.DialogPanel));
		crossPromo.titleText = Add<UILabel> (Make ("TitleText", gp.DialogPanel));
		crossPromo.appName = Add<UILabel> (Make ("AppName", gp.DialogPanel));
		crossPromo.okButtonText = Add<UILabel> (Button ("OkButton", gp.DialogPanel, crossPromo, "DialogAppUrlClick"));
		crossPromo.cancelButtonText = Add<UILabel> (Button ("CancelButton", gp.DialogPanel, crossPromo, "RemoveDialogBox"));
		crossPromo.moreAppsCrossButton = moreApps.moreAppsButton = moreApps.moreAppsButtonInCrossPromo = gp.moreAppsButton;
		crossPromo.playButton = moreApps.playButton = gp.playButton;
		crossPromo.rateButton = moreApps.rateButton = rateButton;

		moreApps.myBundleId = "com.obvidor.littledentistdoctor";
		moreApps.itemsInOneList = 3;
		moreApps.promoTextureButton = gp.promoButton;
		moreApps.moreAppsPanel = Make ("MoreAppsPanel", root, false);
		moreApps.moreAppsGrid = Add<UIGrid> (Make ("MoreAppsGrid", moreApps.moreAppsPanel));
		moreApps.featuredAppsGrid = Add<UIGrid> (Make ("FeaturedAppsGrid", moreApps.moreAppsPanel));
		moreApps.myScroll = Make ("Scroll", moreApps.moreAppsPanel);
		Button ("CloseButton", moreApps.moreAppsPanel, moreApps, "DeactivateMoreApps");
		gp.crossOnMoreApps = Button ("ExitCross", moreApps.moreAppsPanel, gp, "ExitForCrossOnMoreApps", false);

		var scrollChild = Add<ScrollChild> (Make ("ScrollChild", prefabs));
		for (int i = 0; i < 3; i++) {
			var item = Make ((i + 1).ToString (), scrollChild.gameObject);
			scrollChild.scrollChildren[i] = new ScrollChildVariables {
				myObject = item,
				myTexture = Add<UITexture> (item),
				myLabel = Add<UILabel> (item),
				launchUrlButton = Button ("InstallButton", item, null, null).GetComponent<UIButton> ()
			};
		}
		moreApps.scrollChildPrefab = scrollChild.gameObject;
		var featured = Add<ScrollChild> (Button ("FeaturedChild", prefabs, null, null));
		featured.myTexture = Add<UITexture> (featured.gameObject);
		featured.launchUrlButton = featured.GetComponent<UIButton> ();
		moreApps.featuredChildPrefab = featured.gameObject;
	}
}
