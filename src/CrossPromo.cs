/*
 * Fetches a promotional banner image and a promotional dialog from a remote server, and opens the
 * matching store link when either is clicked. Start keeps the first instance alive across scenes
 * and destroys later copies. If the network is reachable, Start runs both request coroutines side
 * by side. Each request posts a fixed bundle id and parses the JSON reply only if the reply
 * mentions "app_url". It then stores the link and starts a second coroutine that downloads the
 * image. The dialog and MoreApps share the static presentcrossPromo flag, so only one of their
 * panels claims the screen at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class CrossPromo : MonoBehaviour {
	private string promoImageAppLink;
	private string dialogAppLink;
	public UITexture promoImage;
	public GameObject dialogBox;
	public UITexture dialogBoxImage;
	public UILabel okButtonText;
	public UILabel cancelButtonText;
	public UILabel titleText;
	public UILabel appName;
	public GameObject moreAppsCrossButton;
	public GameObject playButton;
	public GameObject rateButton;
	public GameObject ratePanel;
	public static bool presentcrossPromo;
	public static bool generatedOnce;
	public static CrossPromo _instance;
	public bool crossPromoIsLoaded;

	void Start()
	{
		// generatedOnce is static and outlives scene reloads, so a copy created when this object's
		// scene loads again is destroyed and the requests run once.
		if (!generatedOnce)
		{
			_instance = this;
			DontDestroyOnLoad (gameObject);
			if (Application.internetReachability != NetworkReachability.NotReachable) {
				StartCoroutine ("GetPromoApps");
				StartCoroutine ("GetDialogBox");
			}
			generatedOnce = true;
		}
		else
		{
			Destroy (gameObject);
		}
	}

	IEnumerator GetDialogBox()
	{
		string url = "http://midemex.com/crosspromo/index.php/admin/dashboard/DialogueBox";
		
		WWWForm wForm = new WWWForm ();
		
		//for bundle id
		wForm.AddField ("bundle_id", "com.obvidor.littledentistdoctor");
		
		WWW w = new WWW (url, wForm);
		
		yield return w;
		
		// A reply without "app_url" leaves the dialog hidden and its labels unchanged.
		if(w.text.Contains("app_url"))
		{
			IDictionary responseDic = Json.Deserialize(w.text) as IDictionary;
			string textureUrl = responseDic["promotion_image"].ToString();
			dialogAppLink = responseDic["app_url"].ToString();
			okButtonText.text = responseDic["app_download_text"].ToString();
			cancelButtonText.text = responseDic["app_cancel_text"].ToString();
			appName.text = responseDic["app_name"].ToString();
			titleText.text = responseDic["app_title"].ToString();
			StartCoroutine(LoadDialogImage(textureUrl));
			Debug.Log(w.text);
		}
	}

	void Update()
	{
		// GameObject.Find returns only active objects, so the play and rate buttons stay hidden
		// each frame while an active DialogPanel exists.
		if (GameObject.Find ("DialogPanel"))
		{
			playButton.SetActive (false);
			rateButton.SetActive (false);
		}
	}

	IEnumerator LoadDialogImage(string url)
	{
		WWW w = new WWW(url);
		yield return w;
		// Waits frame by frame while another panel holds presentcrossPromo, so the dialog never
		// opens on top of it.
		while(presentcrossPromo)
		{
			yield return 0;
		}
		dialogBox.SetActive(true);
		if(moreAppsCrossButton)
		{
			moreAppsCrossButton.SetActive(false);
		}
		// Claiming the flag here makes MoreApps.CallMoreApps skip its interstitial while the
		// dialog is up.
		presentcrossPromo = true;
		dialogBoxImage.mainTexture = w.texture;
	}
	
	public void DialogAppUrlClick()
	{
		// dialogAppLink is assigned only once the dialog reply has been parsed.
		Application.OpenURL (dialogAppLink);
	}
	
	public void RemoveDialogBox()
	{
		moreAppsCrossButton.SetActive(true);
		playButton.SetActive(true);
		rateButton.SetActive(true);
		dialogBox.SetActive (false);
		
		presentcrossPromo = false;
		
		if(ratePanel)
		{
			ratePanel.SetActive(false);
		}
	}

	IEnumerator GetPromoApps()
	{
		string url = "http://midemex.com/crosspromo/index.php/admin/dashboard/promoImage";
		
		WWWForm wForm = new WWWForm ();
		
		//for bundle id
		wForm.AddField ("bundle_id", "com.obvidor.littledentistdoctor");

		WWW w = new WWW (url, wForm);
		
		yield return w;
		
		if(w.text.Contains("app_url"))
		{
			IDictionary responseDic = Json.Deserialize(w.text) as IDictionary;
			string textureUrl = responseDic["promotion_image"].ToString();
			promoImageAppLink = responseDic["app_url"].ToString();
			StartCoroutine(LoadPromoImage(textureUrl));
			Debug.Log(w.text);
		}
	}
	
	IEnumerator LoadPromoImage(string url)
	{
		
		WWW w = new WWW(url);
		
		yield return w;

		Debug.Log ("promo image text==========================" + w.text);
		// Only an error-free download sets crossPromoIsLoaded, which MoreApps.DeactivateMoreApps
		// checks before it shows the promo button again.
		if (w.error == null)
		{
			crossPromoIsLoaded = true;
			promoImage.gameObject.SetActive (true);

			promoImage.mainTexture = w.texture;
		}
	}

	public void PromoImageClick()
	{
		Application.OpenURL (promoImageAppLink);
	}
}
