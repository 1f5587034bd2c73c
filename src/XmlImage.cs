/*
 * Shows a promotional sprite loaded by LoadXmlImage on the LoadAdsApp object and opens its Google
 * Play page. isFirst picks the pair to use: mySprite with GooglePlayId, or mySpriteEnd with
 * GooglePlayIdEnd. The object deactivates itself when the connection test fails or the chosen pair
 * has no sprite or no id.
 */
using UnityEngine;

public class XmlImage : MonoBehaviour {

	public SpriteRenderer myXmlImage;
	public bool isFirst;
	private TestConnect Testconnect;
	private LoadXmlImage loadXmlImage;


	/// <summary>
	/// This runs in Awake, so LoadAdsApp and both of its components must already exist in the
	/// scene. The sprite is assigned only when Connected is true and the pair is complete.
	/// </summary>
	void Awake(){
		if (isFirst) {
						loadXmlImage = GameObject.Find ("LoadAdsApp").GetComponent<LoadXmlImage> ();
						Testconnect = GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();
				if (!Testconnect.InternetConnect () || !Testconnect.Connected) {
			gameObject.SetActive(false);
				}
				if (Testconnect.Connected) {
						if (loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId == string.Empty || loadXmlImage.GooglePlayId == null) {
							gameObject.SetActive(false);
						} else {
							myXmlImage.sprite = loadXmlImage.mySprite;
						}
				}
		} else {
			loadXmlImage = GameObject.Find ("LoadAdsApp").GetComponent<LoadXmlImage> ();
			Testconnect = GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();
			if (!Testconnect.InternetConnect () || !Testconnect.Connected) {
				gameObject.SetActive(false);
			}
			if (Testconnect.Connected) {
				if (loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd == string.Empty || loadXmlImage.GooglePlayIdEnd == null) {
					gameObject.SetActive(false);
				} else {
					myXmlImage.sprite = loadXmlImage.mySpriteEnd;
				}
			}
		}
	}
	void gotoLink(){
	
		if (isFirst) {
						if (loadXmlImage.mySprite != null && loadXmlImage.GooglePlayId != string.Empty && loadXmlImage.GooglePlayId != null) {
								Destroy (gameObject);
								Application.OpenURL ("market://details?id=" + loadXmlImage.GooglePlayId);					
						}
				} else {
			if (loadXmlImage.mySpriteEnd != null && loadXmlImage.GooglePlayIdEnd != string.Empty && loadXmlImage.GooglePlayIdEnd != null) {
				Destroy (gameObject);
				Application.OpenURL ("market://details?id=" + loadXmlImage.GooglePlayIdEnd);					
			}
		}
	}
	void DestroyXmlImage(){
		Destroy (gameObject);
	}


	// Use this for initialization
	void Start () {
		}
	
	// Update is called once per frame
	void Update () {
	
	}
}
