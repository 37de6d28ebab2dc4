/*
 * Builds a "more apps" panel from a remote JSON list and opens store links when entries are
 * tapped. Start keeps one persistent instance and, if the network is reachable, runs GetMoreApps.
 * GetMoreApps fills two grids and then enables the more-apps button. The first grid holds rows of
 * itemsInOneList icons from "list1"; the second holds single featured entries from "list2". In
 * both grids, entries whose bundle id equals myBundleId are skipped. Entry links are appended to
 * lists in creation order, and the click handlers rebuild a list index from the names given to the
 * created objects. CallMoreApps and DeactivateMoreApps hide and restore other UI and share
 * CrossPromo's static presentcrossPromo flag.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;
using System.Collections.Generic;

public class MoreApps : MonoBehaviour {

	public string myBundleId;

	public GameObject moreAppsButton;

	public GameObject moreAppsPanel;

	public GameObject scrollChildPrefab;

	public GameObject featuredChildPrefab;

	public UIGrid moreAppsGrid;

	public UIGrid featuredAppsGrid;

	public static bool moreAppsFound;

	public int itemsInOneList;

	public GameObject myScroll;
	
	public GameObject moreAppsButtonInCrossPromo;

	public GameObject promoTextureButton;
	
	public GameObject playButton;
	
	public GameObject rateButton;

	GameObject gameOverThings;
	
	GameObject Lamp;
	
	List<string> moreAppLinks = new List<string>();
	
	List<string> featuredAppLinks = new List<string>();

	public static MoreApps _instance;

	public static bool generatedOnce;

	int myListCount;
	int iconsAppsChildCreated;
	int featuredCount;

	void Start()
	{
		if (!generatedOnce)
		{
			_instance = this;
			DontDestroyOnLoad (gameObject);
			if (Application.internetReachability != NetworkReachability.NotReachable) {
				StartCoroutine ("GetMoreApps");
			}
			generatedOnce = true;
		}
		else
		{
			Destroy (gameObject);
		}
	}

	public void CallMoreApps()
	{
		moreAppsButtonInCrossPromo.SetActive (false);
		promoTextureButton.SetActive (false);
		playButton.SetActive (false);
		rateButton.SetActive (false);

		
		gameOverThings = GameObject.Find ("GameOverThings");
		Lamp = GameObject.Find ("Lamp");

		if(gameOverThings)
		{
			gameOverThings.SetActive(false);
		}
		if (Lamp)
		{
			Lamp.SetActive(false);
		}
		// The interstitial is shown only while no cross-promo dialog holds the shared flag.
		if (!CrossPromo.presentcrossPromo) {
			Debug.Log ("get more aps");
			AdMediator.showInterstitialMoreApps();
		}
	}


	IEnumerator GetMoreApps()
	{
		string url = "http://midemex.com/crosspromo/index.php/admin/dashboard/getApps";
		
		WWW w = new WWW (url);
		
		yield return w;

		Debug.Log (w.text);
		if (w.error == null)
		{
			
			
			if(w.text.Contains("list"))
			{
				IDictionary responseDic = Json.Deserialize(w.text) as IDictionary;
				
				IDictionary responseListDict = responseDic["list"] as IDictionary;
				
				IDictionary responseListDictIcons = responseListDict["list1"] as IDictionary;
				
				// The count includes this app's own entry, so the scroll thresholds below count it
				// too.
				myListCount = responseListDictIcons.Count;
				
				// i is also advanced inside the inner loop, so each row consumes up to
				// itemsInOneList entries. With three per row and seven entries, the rows take keys
				// 1–3, 4–6 and 7, and the last row's two spare slots are hidden.
				for(int i=1; i<=responseListDictIcons.Count; i++)
				{
					iconsAppsChildCreated++;
					GameObject scrollChild = Instantiate(scrollChildPrefab) as GameObject;
					scrollChild.transform.parent = moreAppsGrid.transform;
					scrollChild.transform.localScale = Vector3.one;
					
					// Row ten is named "910" rather than "10"; compared as text, "910" sorts after
					// "9" while "10" would sort before "2". InstallClick subtracts 900 to recover
					// the number.
					if(iconsAppsChildCreated>9)
					{
						scrollChild.transform.name = "9"+iconsAppsChildCreated;
					}
					else
					{
					scrollChild.transform.name = iconsAppsChildCreated.ToString();
					}
					
					ScrollChild childScript = scrollChild.GetComponent<ScrollChild>();
					
					for(int j=0; j<itemsInOneList; j++)
					{
						if(i<=responseListDictIcons.Count)
						{
							IDictionary parentDict = responseListDictIcons[i.ToString()] as IDictionary;
							if(myBundleId.CompareTo(parentDict["bundle_id"].ToString()) != 0)
							{
								childScript.scrollChildren[j].myLabel.text = parentDict["app_name"].ToString();

								if(parentDict.Contains("app_url"))
								{
									childScript.scrollChildren[j].launchUrlButton.onClick.Add(new EventDelegate(InstallClick));
									moreAppLinks.Add(parentDict["app_url"].ToString());
								}
								string imageUrl = parentDict["promotion_image"].ToString();
								WWW ww = new WWW(imageUrl);
								// Each icon download is awaited in turn, so the rows fill one
								// image at a time.
								yield return ww;
								childScript.scrollChildren[j].myTexture.mainTexture = ww.texture;
							}
							else
							{
								if(i == responseListDictIcons.Count)
								{
									childScript.scrollChildren[j].myObject.SetActive(false);
								}
								else
								{
									// Stepping j back retries the same slot with the next entry,
									// because i still advances below, so this app's own entry
									// leaves no gap. If it is the final entry, its slot is hidden
									// instead.
									j--;
								}
							}
						}
						else
						{
							childScript.scrollChildren[j].myObject.SetActive(false);
						}

						if(j != itemsInOneList -1)
						{
						i++;
						}
					}
					
					//for 2
					if(itemsInOneList == 2)
					{
						// The scroll object is removed when there are fewer than 5 entries at two
						// per row, or fewer than 10 at three per row.
						if(myListCount < 5)
						{
							Destroy (myScroll);
						}
					}
					else if(itemsInOneList == 3)
					{
						if(myListCount < 10)
						{
							Destroy (myScroll);
						}
					}
					
					
					moreAppsGrid.Reposition();
				}
				
				// Featured entries get one object each, named from featuredCount with the same "9"
				// prefix, and take their image from "dialogue_image".
				IDictionary responseListFeatured = responseListDict["list2"] as IDictionary;
				
				
				
				for(int i=1; i<=responseListFeatured.Count; i++)
				{
					IDictionary parentDict = responseListFeatured[i.ToString()] as IDictionary;
					
					
					if(myBundleId.CompareTo(parentDict["bundle_id"].ToString()) != 0)
					{
						featuredCount++;
						GameObject scrollChild = Instantiate(featuredChildPrefab) as GameObject;
						scrollChild.transform.parent = featuredAppsGrid.transform;
						scrollChild.transform.localScale = Vector3.one;
						if(featuredCount>9)
						{
							scrollChild.transform.name = "9"+featuredCount;
						}
						else
						{
							scrollChild.transform.name = featuredCount.ToString();
						}
						ScrollChild childScript = scrollChild.GetComponent<ScrollChild>();
						
						if(parentDict.Contains("app_url"))
						{
							childScript.launchUrlButton.onClick.Add(new EventDelegate(InstallClickFeatured));
							featuredAppLinks.Add(parentDict["app_url"].ToString());
						}
						string imageUrl = parentDict["dialogue_image"].ToString();
						
						WWW ww = new WWW(imageUrl);
						yield return ww;
						childScript.myTexture.mainTexture = ww.texture;
						
						featuredAppsGrid.Reposition();        
					}
				}
				moreAppsFound = true;
				
				moreAppsButton.SetActive(true);
			}
			else
			{
				Debug.Log ("empty");
			}
		}
	}
	
	IEnumerator FetchMoreAppImages(UITexture imageContainer, string imageUrl)
	{
		WWW w = new WWW(imageUrl);
		yield return w;
		imageContainer.mainTexture = w.texture;
	}
	
	void InstallClick()
	{
		int actual = 0;
		int second = 0;
		// The row's name sits two levels above the button and the slot's name one level above it,
		// both 1-based; TryParse leaves 0 on failure. With three per row, row "2" and slot "3"
		// give (2-1)*3 + (3-1) = 5, the sixth link.
		int.TryParse(UIButton.current.transform.parent.parent.name, out actual);
		int.TryParse(UIButton.current.transform.parent.name, out second);
		if(actual > 900)
		{
			actual -= 900;
		}
		Application.OpenURL(moreAppLinks[((actual-1) *itemsInOneList) + (second-1)]);
	}
	
	void InstallClickFeatured()
	{
		Debug.Log (UIButton.current.transform.name);
		int actual = 0;
		// For a featured entry the button object carries the name itself, so "910" maps to 10 and
		// index 9.
		int.TryParse(UIButton.current.transform.name, out actual);
		
		
		if(actual > 900)
		{
			actual -= 900;
		}
		Application.OpenURL(featuredAppLinks[(actual-1)]);
	}

	public void DeactivateMoreApps()
	{
		moreAppsButtonInCrossPromo.SetActive (true);

		if(CrossPromo._instance.crossPromoIsLoaded)
		{
			Debug.Log ("----------------promo texture enabled");
			promoTextureButton.SetActive (true);
		}
		
		playButton.SetActive (true);
		
		rateButton.SetActive (true);

		if(gameOverThings)
		{
			gameOverThings.SetActive(true);
		}
		if (Lamp)
		{
			Lamp.SetActive(true);
		}

		
		
		moreAppsPanel.SetActive (false);
		// Clearing the flag releases a CrossPromo.LoadDialogImage that is waiting to show its
		// dialog.
		CrossPromo.presentcrossPromo = false;

	}
}
