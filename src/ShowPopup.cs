/*
 * Runs a popup sequence. The object scales to 0.9 over 0.6 s while Panel appears after 0.2 s, then
 * one or two clips play, separated by waits of time and time2. After that it shrinks to zero over
 * 1 s, activates NextItem and destroys itself. The waits run even with sound off, because an
 * IsSound value of 0 only gates playback.
 */
using UnityEngine;
using Holoville.HOTween;
public class ShowPopup : MonoBehaviour {
	public AudioClip audio_popup;
	public AudioClip audio_popup2;
	public float time;
	public float time2;
	public ActiveToPlay NextItem;
	public GameObject Panel;
	
	
	
	
	// Use this for initialization
	void Start () {
		
		TweenParms parms = new TweenParms();
		parms.Prop("localScale",new Vector3(0.9f,0.9f,1));
		HOTween.To(this.transform,0.6f,parms).ApplyCallback(CallbackType.OnComplete,PlayAudio);
		Invoke("ShowPanel",0.2f);
		
	}
	
	
	void ShowPanel()
	{
		if(Panel != null)
		{
			Panel.SetActive(true);
		}
	}
	
	void PlayAudio()
	{
		if(PlayerPrefs.GetInt("IsSound") == 0 && audio_popup != null)
		{
		   audio.clip = audio_popup;
		   audio.loop = false;
		   audio.Play();
		}
		if(audio_popup2 == null)
		{
			  Invoke("ClosePopup",time);
		}
		else
		{
		    Invoke("PlayAudio2",time);
		}
		
	}
	void PlayAudio2()
	{
		 if(PlayerPrefs.GetInt("IsSound") == 0 && audio_popup2 != null)
		{
		   audio.clip = audio_popup2;
		   audio.loop = false;
		   audio.Play();
		}
		Invoke("ClosePopup",time2);
	}
	
	void ClosePopup()
	{
		if(Panel != null)
		{
			Panel.SetActive(false);
		}
		audio.Stop();
		TweenParms parms = new TweenParms();
		parms.Prop("localScale",new Vector3(0,0,1));
		// NextItem is activated only once the shrink finishes.
		HOTween.To(this.transform,1.0f,parms).ApplyCallback(CallbackType.OnComplete,Next);
	}
	
	void Next()
	{
		if(NextItem != null)
		{
			NextItem.gameObject.SetActive(true);
			NextItem.Active();
		}
		Destroy(this.gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
