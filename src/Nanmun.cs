using UnityEngine;

/// <summary>
/// Squeeze step: each spot "mun1" to "mun6" the tool touches becomes a red mark ("vetdo"); once
/// no object tagged "mun" is left, the next item activates.
/// </summary>
public class Nanmun : MonoBehaviour {
	public GameObject Parent;
	public GameObject eff;
	public GameObject[] Helps;
	public Sprite img_vetdo;
	public ActiveToPlay NextItem;
	private bool Check = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 0)
		return;
		// Check stays false until a spot is squeezed, so an empty scene with no "mun" objects does
		// not finish on its own.
		if(Check == true && GameObject.FindGameObjectWithTag("mun") == null)
		{
			if(GameObject.Find("BGScreen") != null)
			{
				GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
			}
			Instantiate(eff);
			Parent.GetComponent<DrapItem>().StopMove();
			Parent.GetComponent<DrapItem>().SetPosDefault(false);
			// Cleared before the delayed call so the finish effect and NextGr run once, not every
			// frame.
			Check = false;
			Invoke("NextGr",1.1f);
		}
	}
	
	
	void NextGr()
	{
		NextItem.Active();
	}
	
	void OnTriggerStay2D(Collider2D other)
	{
		if(other.gameObject.name == "mun1" 
		|| other.gameObject.name == "mun2"
		|| other.gameObject.name == "mun3"
		|| other.gameObject.name == "mun4"
		|| other.gameObject.name == "mun5"
		|| other.gameObject.name == "mun6")
		{
			other.gameObject.GetComponent<SpriteRenderer>().sprite = img_vetdo;
			// Each spot is renamed and retagged only while its hint still exists, so the swap
			// happens once; after that the name no longer matches "munN".
			if(other.gameObject.name == "mun1" && Helps[0] != null)
			{
				Destroy(Helps[0]);
				other.gameObject.name = "vetdo1";
				other.gameObject.tag = "vetdo";
			}
			else if(other.gameObject.name == "mun2"  && Helps[1] != null)
			 {
			   	Destroy(Helps[1]);
				other.gameObject.name = "vetdo2";
				other.gameObject.tag = "vetdo";
			 }
			else if(other.gameObject.name == "mun3" && Helps[2] != null)
			{
			    Destroy(Helps[2]);
				other.gameObject.name = "vetdo3";
			   	 other.gameObject.tag = "vetdo";
			}
			else if(other.gameObject.name == "mun4" && Helps[3] != null)
			{
			    Destroy(Helps[3]);
				other.gameObject.name = "vetdo4";
			    other.gameObject.tag = "vetdo";
			}
			 else if(other.gameObject.name == "mun5" && Helps[4] != null)
			 {
			   	Destroy(Helps[4]);
				other.gameObject.name = "vetdo5";
			    other.gameObject.tag = "vetdo";
			 }
			else if(other.gameObject.name == "mun6" && Helps[5] != null)
			{
				Destroy(Helps[5]);
				other.gameObject.name = "vetdo6";
				other.gameObject.tag = "vetdo";
			}
			// Set even when the hint was already gone, so the finish check runs on the next frame.
			Check = true;
			
		}
	}
}
