/*
 * Runs the menu flow from main menu to character selection to a per-character gameplay panel, and
 * back. MainCharacterScreen clones the selection panel under this object and hides the main menu;
 * characterSelection.StartGameplay then calls a StartCharN method that clones that character's
 * panel, wires its PreviousButton to BackFunctionality and hides the selection panel.
 * BackFunctionality, and Escape in Update, undo these steps through the shared fields
 * selectionMenuProp, the charNGameplayProp clones and mainMenu, while Escape on the main menu
 * leaves the app. Many steps locate objects by GameObject.Find on fixed names, including the
 * "(Clone)" suffix Unity gives instantiated copies, so renaming prefabs or their children breaks
 * them.
 */
using UnityEngine;
using UnityEngine.UI;
public class gameplayProperties : MonoBehaviour {
	/// <summary>
	/// Set in Start; characterSelection reaches StartCharN and AgainChangePromoButtonPosition
	/// through it.
	/// </summary>
	public static gameplayProperties instance;
	/// <summary>
	/// Gameplay panel templates, one per character; Start deactivates them and StartCharN clones
	/// them.
	/// </summary>
	public GameObject char1Gameplay;
	public GameObject char2Gameplay;
	public GameObject char3Gameplay;
	public GameObject char4Gameplay;
	/// <summary>
	/// Template for the selection panel that MainCharacterScreen clones each time that screen
	/// opens.
	/// </summary>
	public GameObject selectionMenu;
	public GameObject mainMenu;
	public GameObject moreAppsButton;
	public GameObject promoButton;
	public GameObject DialogPanel;
	public GameObject playButton;
	public GameObject crossOnMoreApps;

	/// <summary>
	/// Live gameplay panel clones made by StartCharN and destroyed when going back.
	/// </summary>
	private GameObject char1GameplayProp;
	private GameObject char2GameplayProp;
	private GameObject char3GameplayProp;
	private GameObject char4GameplayProp;
	/// <summary>
	/// Current selection panel clone, assigned in MainCharacterScreen and again by name lookup in
	/// each StartCharN.
	/// </summary>
	private GameObject selectionMenuProp;
	private GameObject mainMenuProp;

	void Start () {
		GoogleMobileAdsDemoScript._instance.RequestBanner ();
		instance = this;
	
		// Instantiate copies the active state, so every clone made in StartCharN starts inactive
		// and is switched on there explicitly.
		char1Gameplay.SetActive (false);
		char2Gameplay.SetActive (false);
		char3Gameplay.SetActive (false);
		char4Gameplay.SetActive (false);
	}

	/// <summary>
	/// Reached through Invoke by name from MainCharacterScreen.
	/// </summary>
	void loadAD(){
		GoogleMobileAdsDemoScript._instance.ShowInterstitial ();
	}

	/// <summary>
	/// Toggles SoundManager's isSounPlay flag: false becomes true and true becomes false.
	/// </summary>
	public void SoundButtonOnOff(){
		if (!SoundManager.instance.isSounPlay) {
			SoundManager.instance.isSounPlay = true;

		} else if (SoundManager.instance.isSounPlay) {
			SoundManager.instance.isSounPlay = false;
		}
	}
	public void UnHideMoreAppsButtonAfterGameOver(){
		
		// Unity's bool conversion of promoButton is false for a null or destroyed object; the
		// button reappears only once CrossPromo reports its content loaded, and is moved to (-160,
		// 200) with a matching anchor offset.
		if (promoButton && CrossPromo._instance.crossPromoIsLoaded) {
			promoButton.SetActive (true);
			promoButton.GetComponent<UIAnchor> ().relativeOffset = new Vector2 (-0.14f, -0.08f);
			promoButton.transform.localPosition = new Vector3 (-160, 200f, 0);
		}
	}
	/// <summary>
	/// Called from characterSelection.StartGameplay to hide the promo button while a gameplay panel
	/// is up.
	/// </summary>
	public void AgainChangePromoButtonPosition(){
		if (promoButton) {
			promoButton.SetActive (false);
		}
	}
	public void MainCharacterScreen(){
		
		if (moreAppsButton) {
			moreAppsButton.SetActive (false);
		}

		// Invoke with a zero delay schedules loadAD by name instead of calling it inline; renaming
		// loadAD breaks this with no compile error.
		Invoke ("loadAD", 0f);
		if (promoButton) {
			promoButton.transform.localPosition = new Vector3 (165f, 300f, 0);
		}
		// Assigning transform.parent keeps the world scale, so localScale is reset to one to make
		// the clone take on this object's scale.
		selectionMenuProp = Instantiate (selectionMenu)as GameObject;
		selectionMenuProp.transform.parent = this.gameObject.transform;
		selectionMenuProp.transform.localScale = Vector3.one;
		selectionMenuProp.SetActive (true);
		// Find searches only active objects, so this lookup works because the new selection panel
		// was activated on the line above.
		GameObject.Find ("PreviousButton").GetComponent<UIEventTrigger> ().onClick.Add (new EventDelegate (BackFunctionality));
		// Setting this field matters: Update picks back or quit by whether mainMenu is active.
		mainMenu = GameObject.Find ("MainMenu");
		mainMenu.SetActive (false);
		SoundManager.instance.ButtonSound();
	}
	public void StartChar1(){
		// Clones the gameplay panel, parents it here with unit local scale and activates it before
		// looking up its back button, since Find skips inactive objects.
		char1GameplayProp = Instantiate (char1Gameplay)as GameObject;
		char1GameplayProp.transform.parent = this.gameObject.transform;
		char1GameplayProp.transform.localScale = Vector3.one;
		char1GameplayProp.SetActive (true);
		GameObject.Find ("MainGamePlayPanelForCharacter1(Clone)/PreviousButton").GetComponent<UIEventTrigger> ().onClick.Add (new EventDelegate (BackFunctionality));

		// The selection panel is looked up by its clone name and hidden; BackFunctionality later
		// tests its activeSelf to tell the gameplay screen from the selection screen.
		selectionMenuProp = GameObject.Find("MainCharacterSelectionPanel(Clone)");
		selectionMenuProp.SetActive(false);
	}
	/// <summary>
	/// StartChar2, StartChar3 and StartChar4 repeat StartChar1 with their own prefab and clone
	/// path.
	/// </summary>
	public void StartChar2(){
		char2GameplayProp = Instantiate (char2Gameplay)as GameObject;
		char2GameplayProp.transform.parent = this.gameObject.transform;
		char2GameplayProp.transform.localScale = Vector3.one;
		char2GameplayProp.SetActive (true);
		GameObject.Find ("MainGamePlayPanelForCharacter2(Clone)/PreviousButton").GetComponent<UIEventTrigger> ().onClick.Add (new EventDelegate (BackFunctionality));
		selectionMenuProp = GameObject.Find("MainCharacterSelectionPanel(Clone)");
		selectionMenuProp.SetActive(false);
	}
	public void StartChar3(){
		char3GameplayProp = Instantiate (char3Gameplay)as GameObject;
		char3GameplayProp.transform.parent = this.gameObject.transform;
		char3GameplayProp.transform.localScale = Vector3.one;
		char3GameplayProp.SetActive (true);
		GameObject.Find ("MainGamePlayPanelForCharacter3(Clone)/PreviousButton").GetComponent<UIEventTrigger> ().onClick.Add (new EventDelegate (BackFunctionality));
		selectionMenuProp = GameObject.Find("MainCharacterSelectionPanel(Clone)");
		selectionMenuProp.SetActive(false);
	}
	public void StartChar4(){
		char4GameplayProp = Instantiate (char4Gameplay)as GameObject;
		char4GameplayProp.transform.parent = this.gameObject.transform;
		char4GameplayProp.transform.localScale = Vector3.one;
		char4GameplayProp.SetActive (true);
		GameObject.Find ("MainGamePlayPanelForCharacter4(Clone)/PreviousButton").GetComponent<UIEventTrigger> ().onClick.Add (new EventDelegate (BackFunctionality));
		selectionMenuProp = GameObject.Find("MainCharacterSelectionPanel(Clone)");
		selectionMenuProp.SetActive(false);
	}
    /// <summary>
    /// Each frame hides DialogPanel while a selection panel clone exists; Escape either steps back
    /// a screen or, from the main menu, leaves the app.
    /// </summary>
    void Update () {
		if (GameObject.Find ("MainCharacterSelectionPanel(Clone)") && DialogPanel) {
			DialogPanel.SetActive (false);
		}
		// Escape away from the main menu repeats BackFunctionality's steps and also shows the play
		// button, but it does not read the game-over flag. The else-if below means one key press
		// never both steps back and quits in the same frame.
		if(Input.GetKeyDown(KeyCode.Escape) && !mainMenu.activeSelf){
			GoogleMobileAdsDemoScript._instance.ShowBanner();
			playButton.SetActive (true);
			if (moreAppsButton) {
				moreAppsButton.SetActive (true);
			}
			if (promoButton) {
				promoButton.transform.localPosition = new Vector3 (160f, 210f, 0);
			}

	SoundManager.instance.audioSource3.Stop();
		SoundManager.instance.ButtonClick();
		SoundManager.instance.audioSource2.Stop();
		// An active selection panel means the player is on the selection screen: music restarts,
		// the main menu returns and the panel is destroyed. Destroy takes effect only at the end
		// of the frame, so the lines below can still reach the panel.
		if(selectionMenuProp.activeSelf)
		{
			SoundManager.instance.backGroundMusicPlay(); 
			mainMenu.SetActive(true);
			Destroy(selectionMenuProp);
		}

		// The same restore steps as the matching blocks in BackFunctionality, without the
		// game-over interstitial.
		if(char1Gameplay != null)
		{
				selectionMenuProp.SetActive(true);
				GameObject.Find ("char1").transform.localPosition = new Vector3(-100, 100, 0);
				GameObject.Find ("char1").transform.localScale = new Vector3(25, 25, 0);
				GameObject.Find ("char1").transform.localRotation= Quaternion.Euler(0, 0, 8);
				GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;
				Destroy(char1GameplayProp);

		}
		if(char2Gameplay != null)
		{
				selectionMenuProp.SetActive(true);
			GameObject.Find ("char2").transform.localPosition = new Vector3(100, 100, 0);
			GameObject.Find ("char2").transform.localScale = new Vector3(25, 25, 0);
			GameObject.Find ("char2").transform.localRotation= Quaternion.Euler(0, 0, 8);
				GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;
				Destroy(char2GameplayProp);

		}
		if(char3Gameplay != null)
		{
			selectionMenuProp.SetActive(true);
			GameObject.Find ("char3").transform.localPosition = new Vector3(-100, -140, 0);
			GameObject.Find ("char3").transform.localScale = new Vector3(25, 25, 0);
			GameObject.Find ("char3").transform.localRotation= Quaternion.Euler(0, 0, 8);
				GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;
				Destroy(char3GameplayProp);

		}
		if(char4Gameplay != null)
		{
			selectionMenuProp.SetActive(true);
			GameObject.Find ("char4").transform.localPosition = new Vector3(100, -140, 0);
			GameObject.Find ("char4").transform.localScale = new Vector3(25, 25, 0);
			 GameObject.Find ("char4").transform.localRotation= Quaternion.Euler(0, 0, 8);
				GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;
				Destroy(char4GameplayProp);
		}
	}
	else if(Input.GetKeyDown(KeyCode.Escape) && mainMenu.activeSelf){
			if (MoreApps.moreAppsFound) {
				AdMediator.showInterstitialExit ();
			} else {
				Application.Quit ();
			}
		}

	}
	void ExitForCrossOnMoreApps(){
		Application.Quit ();
	}
	/// <summary>
	/// Listener added to each PreviousButton wired above. It restores the banner, the more-apps
	/// button and the promo position, and stops two SoundManager sources. It then returns either
	/// from selection to the main menu or from gameplay to selection.
	/// </summary>
	public void BackFunctionality(){
		GoogleMobileAdsDemoScript._instance.ShowBanner();
		if (moreAppsButton) {
			moreAppsButton.SetActive (true);
		}
		if (promoButton) {
			promoButton.transform.localPosition = new Vector3 (160f, 210f, 0);
		}

		SoundManager.instance.audioSource3.Stop();
		SoundManager.instance.ButtonClick();
		SoundManager.instance.audioSource2.Stop();
		// From the selection screen, this restarts the music, shows the main menu again and
		// destroys the panel.
		if(selectionMenuProp.activeSelf)
		{
			SoundManager.instance.backGroundMusicPlay(); 
			mainMenu.SetActive(true);
			Destroy(selectionMenuProp);
		}

		// These four checks test the prefab fields, not the live clones, so each block runs
		// whenever its prefab is assigned. Each one reactivates the selection panel, puts its
		// character back at its grid spot with scale 25 and an 8-degree tilt, re-enables all four
		// colliders and destroys the matching clone.
		if(char1Gameplay != null)
		{
				selectionMenuProp.SetActive(true);
			// These values match the start values that characterSelection.ZoomCharacter tweens
			// from, so the next zoom begins where the sprite sits; char1, for example, returns to
			// (-100, 100, 0).
			GameObject.Find ("char1").transform.localPosition = new Vector3(-100, 100, 0);
			GameObject.Find ("char1").transform.localScale = new Vector3(25, 25, 0);
			GameObject.Find ("char1").transform.localRotation= Quaternion.Euler(0, 0, 8);
				GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;
				Destroy(char1GameplayProp);
			// A game-over flag of 1 in PlayerPrefs shows one interstitial and is reset to 0, so
			// the later blocks in the same call read 0 and show no second ad.
			if (PlayerPrefs.GetInt ("itsGameOver") == 1) {
				GoogleMobileAdsDemoScript._instance.ShowInterstitial ();
				PlayerPrefs.SetInt ("itsGameOver", 0);
			}

		}
		if(char2Gameplay != null)
		{
				selectionMenuProp.SetActive(true);
			GameObject.Find ("char2").transform.localPosition = new Vector3(100, 100, 0);
			GameObject.Find ("char2").transform.localScale = new Vector3(25, 25, 0);
			GameObject.Find ("char2").transform.localRotation= Quaternion.Euler(0, 0, 8);
			GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;
			Destroy(char2GameplayProp);
			// Same flag check as in the char1 block; after an earlier block reset the flag, this
			// one finds 0 and skips the ad.
			if (PlayerPrefs.GetInt ("itsGameOver") == 1) {
				GoogleMobileAdsDemoScript._instance.ShowInterstitial ();
				Debug.Log ("back");
				PlayerPrefs .SetInt("itsGameOver",0) ;
			}

		}
		if(char3Gameplay != null)
		{
			selectionMenuProp.SetActive(true);
			GameObject.Find ("char3").transform.localPosition = new Vector3(-100, -140, 0);
			GameObject.Find ("char3").transform.localScale = new Vector3(25, 25, 0);
			GameObject.Find ("char3").transform.localRotation= Quaternion.Euler(0, 0, 8);
			GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;
			Destroy(char3GameplayProp);
			if (PlayerPrefs.GetInt ("itsGameOver") == 1) {
				GoogleMobileAdsDemoScript._instance.ShowInterstitial ();
				Debug.Log ("back");
				PlayerPrefs .SetInt("itsGameOver",0) ;
			}

		}
		// The last restore block, which puts char4 back at (100, -140, 0).
		if(char4Gameplay != null)
		{
			selectionMenuProp.SetActive(true);
			GameObject.Find ("char4").transform.localPosition = new Vector3(100, -140, 0);
			GameObject.Find ("char4").transform.localScale = new Vector3(25, 25, 0);
			GameObject.Find ("char4").transform.localRotation= Quaternion.Euler(0, 0, 8);
			GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;
			Destroy(char4GameplayProp);
			if (PlayerPrefs.GetInt ("itsGameOver") == 1) {
				GoogleMobileAdsDemoScript._instance.ShowInterstitial ();
				Debug.Log ("back");
				PlayerPrefs .SetInt("itsGameOver",0) ;
			}
		}

	}
	/// <summary>
	/// Opens a fixed social page through Application.OpenURL.
	/// </summary>
	public void facebook(){
		Application.OpenURL ("https://www.facebook.com/examplegamesstudio?fref=ts");
	}
}
