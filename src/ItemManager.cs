/*
 * A sprite slot that shows one entry of imgs by index and remembers it in PlayerPrefs under this
 * GameObject's name. Awake restores a saved index unless RemoveLoad is set. ChangeItem sets a
 * given index and AutoChange advances cyclically; both then spawn eff, play the finish sound and
 * forward the change to itemChild, so chained slots change together. An isEnd slot's AutoChange
 * also, once per instance, hides the banner and opens menu1 and menu2 when TestConnect reports a
 * connection.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour 
{	
	public Sprite[] imgs;
	private SpriteRenderer render;
	
	public GameObject eff;
	
	public bool RemoveLoad;
	
	public ItemManager itemChild;
	public bool isEnd;
	
	public GameObject menu1;
	public GameObject menu2;
	
	private bool showEndOnce = true;
	private TestConnect Connect;
	
	public int index=0;
	private void Awake()
	{
		// GetInt gives 0 for a missing key, so a saved index 0 and no save both keep the sprite
		// set in the scene.
		if (PlayerPrefs.GetInt(gameObject.name) != 0 && !RemoveLoad)
		{
			render = GetComponent<SpriteRenderer>();
			// A saved index must still be within imgs.
			if (imgs[PlayerPrefs.GetInt(gameObject.name)] != null)
			{
				index = PlayerPrefs.GetInt(gameObject.name);
				render.sprite = imgs[PlayerPrefs.GetInt(gameObject.name)];
				gameObject.SetActive(true);
			}				
		}		
	}
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	/// <summary>
	/// newIndex is used directly as an index into imgs and must be in range; the same index is
	/// passed on to itemChild.
	/// </summary>
	public void ChangeItem(int newIndex)
	{		
		index = newIndex;
		gameObject.SetActive(true);
		render = GetComponent<SpriteRenderer>();

		// A null entry clears the sprite instead of keeping the old one.
		if (imgs[newIndex]!= null)
		{
			render.sprite = imgs[newIndex];
		}
		else
		{
			render.sprite = null;
		}
		
		// The key is the object name, so slots sharing a name share a saved index.
		PlayerPrefs.SetInt(gameObject.name,newIndex);
		
		if (eff != null)
		{
			Instantiate(eff,transform.position, Quaternion.identity);
		}
		
		if(itemChild != null)
		{
			// The child receives the same index, which must be valid for its own imgs.
			itemChild.ChangeItem(newIndex);
		}
		
		if (GameObject.Find("BGScreen") != null)
		{
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
		}		
	}
	public void AutoChange()
	{		
		if (isEnd)
		{
            Debug.Log("aaa");
            // Per-instance flag, so the end menus are opened at most once until the object is
            // recreated.
            if (showEndOnce)
            {
                showEndOnce = false;
                if (GameObject.Find("LoadAdsApp") != null)
                {
                    Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
                }
                if (Connect != null && Connect.Connected)
                {
                    MyAdsManager.HideBanner();
                    // Clearing EnableBanner stops FullScreen's quit dialog from showing the banner
                    // again.
                    GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner = false;

                    menu1.SetActive(true);
                    menu2.SetActive(true);
                }

            }
		}
		// Wraps around: with 3 images, index 2 goes to 0 and index 0 goes to 1.
		if (index < imgs.Length - 1)
		{
			index ++;
		}
		else
		{
			index = 0;
		}
		gameObject.SetActive(true);
		render = GetComponent<SpriteRenderer>();
		if (imgs[index]!= null)
		{
			render.sprite = imgs[index];
		}
		else
		{
			render.sprite = null;
		}
		
		PlayerPrefs.SetInt(gameObject.name,index);
		
		if (eff != null)
		{
			Instantiate(eff,transform.position, Quaternion.identity);
		}
		
		if(itemChild != null)
		{
			// The child advances its own index, so chained slots with different image counts can
			// fall out of step.
			itemChild.AutoChange();
		}
		
		if (GameObject.Find("BGScreen") != null)
		{
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
		}						
	}
	
	/// <summary>
	/// Returns the current entry, which may be null.
	/// </summary>
	public Sprite GetSprite()
	{
		return imgs[index];
	}
}
