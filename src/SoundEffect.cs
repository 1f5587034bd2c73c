using UnityEngine;

/// <summary>
/// Sound effects of a play screen, on "BGScreen"; "IsSound" equal to 0 means sound is on, as in Sound.
/// </summary>
public class SoundEffect : MonoBehaviour {
public AudioSource audioFinishAction;
public AudioSource audioFinishScreen;
public AudioSource audioStar1;

	public void PlayAudioFinishAction()
	{
		PlayAudio(audioFinishAction);
	}

	public void PlayAudioFinishScreen()
	{
		PlayAudio(audioFinishScreen);
	}

	public void PlayAudioStar1()
	{
		PlayAudio(audioStar1);
	}

	void PlayAudio(AudioSource source)
	{
		if(PlayerPrefs.GetInt("IsSound")==0 && source != null)
		{
		   source.Play();
		}
	}
}
