/*
 * Zooms a tapped character sprite into focus and, four seconds later, hands off to the matching
 * gameplay start in gameplayProperties. ZoomCharacter branches on this.gameObject.name, so it acts
 * only when the component sits on an object named char1 to char4. It reveals that character's
 * caption, disables all four character colliders, raises the chosen sprite's sorting order and
 * plays its scale, position and rotation tweens forward. StartGameplay then runs through Invoke
 * and calls the matching gameplayProperties.instance.StartCharN.
 * gameplayProperties.BackFunctionality later re-enables the colliders and puts the sprite back at
 * its starting transform.
 */
using UnityEngine;

public class characterSelection : MonoBehaviour {
	/// <summary>
	/// Holds the characterSelection whose Start ran last; each later Start overwrites it.
	/// </summary>
	public static characterSelection instance;

	public GameObject char1;
	public GameObject char2;
	public GameObject char3;
	public GameObject char4;
	/// <summary>
	/// Captions, one per character; Start hides all four and ZoomCharacter shows only the picked
	/// character's one.
	/// </summary>
	public GameObject text1;
	public GameObject text2;
	public GameObject text3;
	public GameObject text4;

	private GameObject char1gameplayMenu;
	private GameObject char2gameplayMenu;
	private GameObject char3gameplayMenu;
	private GameObject char4gameplayMenu;

	private bool checkForClick;
	void Start (){
		instance=this;

		// GameObject.Find returns only active objects, so each lookup yields null when that panel
		// is inactive at the moment this Start runs.
		char1gameplayMenu=GameObject.Find("MainGamePlayPanelForCharacter1");
		char2gameplayMenu=GameObject.Find("MainGamePlayPanelForCharacter2");
		char3gameplayMenu=GameObject.Find("MainGamePlayPanelForCharacter3");
		char4gameplayMenu=GameObject.Find("MainGamePlayPanelForCharacter4");

		text1.SetActive (false);
		text2.SetActive (false);
		text3.SetActive (false);
		text4.SetActive (false);
	}
	void Update (){
	}
		
	public void ZoomCharacter(){
		// The four branches share one pattern; for char1, all four colliders go off, char1 gets
		// sortingOrder 4, its char1bg child 3, the other sprites 2 and their backgrounds -2, so
		// the picked sprite and its backdrop draw above the rest. A name matching none of the four
		// skips every branch but still runs the tweens below.
		if (this.gameObject.name == "char1") {
			text1.SetActive (true);
			// With every collider off, no second character can be picked until gameplayProperties
			// re-enables them on going back.
			this.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find("char2").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find("char3").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find("char4").GetComponent<BoxCollider> ().enabled = false;

			this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 4;
			GameObject.Find("char2").GetComponent<SpriteRenderer> ().sortingOrder = 2;
			GameObject.Find("char3").GetComponent<SpriteRenderer> ().sortingOrder = 2;
			GameObject.Find("char4").GetComponent<SpriteRenderer> ().sortingOrder = 2;
			GameObject.Find(this.gameObject.name + "/char1bg").GetComponent<SpriteRenderer> ().sortingOrder = 3;
			GameObject.Find ("char2/char2bg").GetComponent<SpriteRenderer> ().sortingOrder = -2;
			GameObject.Find ("char3/char3bg").GetComponent<SpriteRenderer> ().sortingOrder = -2;
			GameObject.Find ("char4/char4bg").GetComponent<SpriteRenderer> ().sortingOrder = -2;
		}
		else if (this.gameObject.name == "char2") {
			text2.SetActive (true);
			this.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find("char1").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find("char3").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find("char4").GetComponent<BoxCollider> ().enabled = false;

			this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 4;
			GameObject.Find("char1").GetComponent<SpriteRenderer> ().sortingOrder = 2;
			GameObject.Find("char3").GetComponent<SpriteRenderer> ().sortingOrder = 2;
			GameObject.Find("char4").GetComponent<SpriteRenderer> ().sortingOrder = 2;
			GameObject.Find(this.gameObject.name + "/char2bg").GetComponent<SpriteRenderer> ().sortingOrder = 3;
			GameObject.Find ("char1/char1bg").GetComponent<SpriteRenderer> ().sortingOrder = -2;
			GameObject.Find ("char3/char3bg").GetComponent<SpriteRenderer> ().sortingOrder = -2;
			GameObject.Find ("char4/char4bg").GetComponent<SpriteRenderer> ().sortingOrder = -2;
		}
		else if (this.gameObject.name == "char3") {
			text3.SetActive (true);
			// Only the char3 branch plays an extra SoundManager sound; the back paths in
			// gameplayProperties stop audioSource3.
			SoundManager.instance.GorillaSoundOnAudioSpurce3 ();
			this.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find("char1").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find("char2").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find("char4").GetComponent<BoxCollider> ().enabled = false;

			this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 4;
			GameObject.Find("char1").GetComponent<SpriteRenderer> ().sortingOrder = 2;
			GameObject.Find("char2").GetComponent<SpriteRenderer> ().sortingOrder = 2;
			GameObject.Find("char4").GetComponent<SpriteRenderer> ().sortingOrder = 2;
			GameObject.Find(this.gameObject.name + "/char3bg").GetComponent<SpriteRenderer> ().sortingOrder = 3;
			GameObject.Find ("char1/char1bg").GetComponent<SpriteRenderer> ().sortingOrder = -2;
			GameObject.Find ("char2/char2bg").GetComponent<SpriteRenderer> ().sortingOrder = -2;
			GameObject.Find ("char4/char4bg").GetComponent<SpriteRenderer> ().sortingOrder = -2;
		}
		else if (this.gameObject.name == "char4") {
			text4.SetActive (true);
			this.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find("char1").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find("char2").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find("char3").GetComponent<BoxCollider> ().enabled = false;

			this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 4;
			GameObject.Find("char1").GetComponent<SpriteRenderer> ().sortingOrder = 2;
			GameObject.Find("char2").GetComponent<SpriteRenderer> ().sortingOrder = 2;
			GameObject.Find("char3").GetComponent<SpriteRenderer> ().sortingOrder = 2;
			GameObject.Find(this.gameObject.name + "/char4bg").GetComponent<SpriteRenderer> ().sortingOrder = 3;
			GameObject.Find ("char1/char1bg").GetComponent<SpriteRenderer> ().sortingOrder = -2;
			GameObject.Find ("char2/char2bg").GetComponent<SpriteRenderer> ().sortingOrder = -2;
			GameObject.Find ("char3/char3bg").GetComponent<SpriteRenderer> ().sortingOrder = -2;
		}
		// Scale runs from 25 to 55 on x and y with z kept at 1, so the sprite ends 2.2 times its
		// grid size.
		this.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
		this.gameObject.GetComponent<TweenScale> ().from=new Vector3(25,25,1);
		this.gameObject.GetComponent<TweenScale> ().to=new Vector3(55,55,1);
		this.gameObject.GetComponent<TweenScale> ().PlayForward ();
		this.gameObject.GetComponent<TweenPosition> ().ResetToBeginning ();


		// Each start position equals the spot gameplayProperties restores on going back, e.g.
		// char3 at (-100, -140, 0), so the move begins where the sprite already sits.
		if (this.gameObject.name == "char1") {
			this.gameObject.GetComponent<TweenPosition> ().from = new Vector3 (-100, 100, 0);
		} else if (this.gameObject.name == "char2") {
			this.gameObject.GetComponent<TweenPosition> ().from = new Vector3 (100,100 , 0);

		} else if (this.gameObject.name == "char3") {
			this.gameObject.GetComponent<TweenPosition> ().from = new Vector3 (-100, -140, 0);

		} else if (this.gameObject.name == "char4") {
			this.gameObject.GetComponent<TweenPosition> ().from = new Vector3 (100, -140, 0);
		}


		// Every character ends at the same point; for char1 that is a move of +100 on x and -165
		// on y.
		this.gameObject.GetComponent<TweenPosition> ().to=new Vector3(0,-65,0);
		this.gameObject.GetComponent<TweenPosition> ().PlayForward ();
		// Rotation goes from an 8-degree tilt about z to upright; going back restores the same
		// 8-degree tilt.
		this.gameObject.GetComponent<TweenRotation> ().ResetToBeginning ();
		this.gameObject.GetComponent<TweenRotation> ().from=new Vector3(0,0,8);
		this.gameObject.GetComponent<TweenRotation> ().to=new Vector3(0,0,0);
		this.gameObject.GetComponent<TweenRotation> ().PlayForward ();
		checkForClick = true;

		// Invoke finds StartGameplay by name after 4 seconds, so renaming the method breaks the
		// hand-off with no compile error.
		Invoke ("StartGameplay", 4f);


	}
	/// <summary>
	/// Hides the promo button and the banner first, then starts the gameplay panel matching this
	/// object's name; any other name only does the hiding.
	/// </summary>
	public void StartGameplay()
	{
		gameplayProperties.instance.AgainChangePromoButtonPosition (); 
		GoogleMobileAdsDemoScript._instance.HideBanner ();
		if (this.gameObject.name == "char1") {
			gameplayProperties.instance.StartChar1 ();
		} else if (this.gameObject.name == "char2") {
			gameplayProperties.instance.StartChar2 ();
		} else if (this.gameObject.name == "char3") {
			gameplayProperties.instance.StartChar3 ();
		} else if (this.gameObject.name == "char4") {
			gameplayProperties.instance.StartChar4 ();
		}
	}
	

}
