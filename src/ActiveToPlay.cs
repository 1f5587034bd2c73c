/*
 * Turns a scene item on when an earlier step calls Active(): it shows the help object, enables the
 * 2D collider, optionally starts the Animator at state StateAction, and then plays the activation
 * clip. Both clips share the one required AudioSource, so whichever clip plays last replaces the
 * other. Sounds play only while the saved "IsSound" setting is 0.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ActiveToPlay : MonoBehaviour {

    public GameObject Help;
    public bool ActiveAnimator;
    public int StateAction;

    public bool PlayAudioFallAwake;

    public AudioClip audiofall;
    public AudioClip audio_active;

    Vector3 PosDefault;

    public void PlayAudioFallItem() {
        // A missing clip is skipped without error, so items with no fall sound need no special
        // handling.
        if(PlayerPrefs.GetInt("IsSound") == 0 && audiofall != null)
        {
            audio.clip = audiofall;
            audio.loop = false;
            audio.Play();
        }
    }

    void PlayAudioActiveItem()
    {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audio_active != null)
        {
            audio.clip = audio_active;
            audio.loop = false;
            audio.Play();
        }
    }
    void Awake()
    {
        PosDefault = transform.position; 
    }

    void Fall()
    {
        PlayAudioFallItem();
    }

    // Use this for initialization
    void Start () {


        if (PlayAudioFallAwake)
        {
            PlayAudioFallItem();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Active()
    {
        if (Help != null)
        {
            Help.SetActive(true);
        }

        // The collider is enabled here, so an item that starts with it disabled cannot be touched
        // until its turn comes.
        if (collider2D != null)
        {
            collider2D.enabled = true;
        }

        if (ActiveAnimator)
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetInteger("state", StateAction);
        }

        PlayAudioActiveItem();
    }
}
