/*
 * Sound toggle button. It shows sprite_music or sprite_nomusic to match the current "IsSound" pref
 * and grows to 1.1 while under the pointer. On click it flips the pref between 0 (on) and 1 (off),
 * stopping or starting music on the object named "BG".
 */
using UnityEngine;

public class SoundSetting : MonoBehaviour {
	public Sprite sprite_music;
	public Sprite sprite_nomusic;
	private SpriteRenderer render;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
				    render.sprite = sprite_music;
		}
		else
		{
		    	    render.sprite = sprite_nomusic;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseExit()
	{
		 this.transform.localScale = new Vector3(1,1,1);
	}
	
	void OnMouseEnter()
	{
		 this.transform.localScale = new Vector3(1.1f,1.1f,1);
	}
	
	void OnMouseUpAsButton()
	{
		if(Time.timeScale == 0)
		return;
		Setting();
	}
	
	
	private void Setting()
	{
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			   // The click sound plays before the pref is set to 1, because PlayAudioClick plays
			   // only while the value is still 0.
			   if(GameObject.Find("BG") != null)
		       {
				   GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
		       }
		    render.sprite = sprite_nomusic;
			PlayerPrefs.SetInt("IsSound",1);
			if(GameObject.Find("BG") != null)
		    {
				   GameObject.Find("BG").GetComponent<Sound>().TurnoffSoundBG();
		    }
		}
		else
		{
		    render.sprite = sprite_music;
			PlayerPrefs.SetInt("IsSound",0);
			if(GameObject.Find("BG") != null)
		    {
				   GameObject.Find("BG").GetComponent<Sound>().PlayAudioBG();
		    }
		}
	}
}
