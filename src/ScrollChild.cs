using UnityEngine;

public class ScrollChild : MonoBehaviour {

	/// <summary>
	/// Featured entries use these single fields instead of scrollChildren.
	/// </summary>
	public UITexture myTexture;
	
	public UILabel myLabel;
	
	public UIButton launchUrlButton;

	/// <summary>
	/// GetMoreApps indexes these per slot, so there must be at least itemsInOneList entries.
	/// </summary>
	public ScrollChildVariables[] scrollChildren = new ScrollChildVariables[3];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

[System.Serializable]
public class ScrollChildVariables
{
	public UITexture myTexture;
	
	public UILabel myLabel;
	
	public UIButton launchUrlButton;
	
	public GameObject myObject;
}
