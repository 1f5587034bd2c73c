/*
 * Persistent audio and touch-feedback object. It survives scene loads, plays an intro clip, and
 * after 5 seconds starts background music and loads "Home". Each left click spawns particlesTouch
 * at the pointer. Every playback method checks PlayerPrefs "IsSound" first, where 0 means sound is
 * on.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class Sound : MonoBehaviour {
public AudioSource audioBG;
public AudioClip[] soundBG;
public AudioSource audioClick;
public AudioSource audio_NPT;
public AudioSource audio_beatuful;
public GameObject particlesTouch;



	// Use this for initialization
	
	void Awake()
	{
		// Kept alive so the background music started in NextScreen keeps playing after the level
		// load.
		DontDestroyOnLoad(this.gameObject);
	}
	
	
	void Start () {
		if(PlayerPrefs.GetInt("IsSound")==0 && audio_NPT != null)
		{
		   audio_NPT.Play();
		}
		
		
		Invoke("NextScreen",5f);
		
		
	}
	
	
	void NextScreen()
	{
		PlayAudioBG();
		Application.LoadLevel("Home");
	}
	// Update is called once per frame
	void Update () {
	  if(Input.GetMouseButtonDown(0))
	   {
		   // z is reset to 0 below, because with a mouse z of 0 the converted point lies at the
		   // camera's depth.
		   Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition) ;
		    if(particlesTouch != null)
			Instantiate(particlesTouch,
						new Vector3(position.x,position.y,0),
                        Quaternion.identity);
		   
	   }
	}
	
	
	public void PlayAudioClick()
	{
		if(PlayerPrefs.GetInt("IsSound")==0 && audioClick != null)
		{
		   audioClick.Play();
		}
	}
	
	
	
		public void PlayAudioBeautyful()
	{
		if(PlayerPrefs.GetInt("IsSound")==0 &&  !audio_beatuful.isPlaying)
		{
		   audio_beatuful.Play();
		}
	}
	
	public void PlayAudioBG()
	{
		if(PlayerPrefs.GetInt("IsSound")==0 && audioBG != null)
		{
		   audioBG.Play();
		}
	}
	
	public void SetMusicBG(int index)
	{
		// index must be inside soundBG.
		if(audioBG != null)
		{
		   audioBG.clip = soundBG[index];
		}
		if(PlayerPrefs.GetInt("IsSound") == 0 && audioBG != null)
		{
		   audioBG.Play();
		}
	}
	
	public void TurnoffSoundBG()
	{
		if(audioBG != null)
		{
		   audioBG.Stop();
		}
	}
}
