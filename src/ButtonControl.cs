/*
 * Acts as a named-callback button. On release over its collider it plays the click sound through
 * the "BG" object's Sound, then uses SendMessage to call the method named in MethodCallback.
 * Because SendMessage reaches private methods on every component of this GameObject, all the
 * handlers below can be chosen from the Inspector. The PlayGame handlers save an unlock flag and a
 * scene number before loading the shared "Loading" scene.
 */
using UnityEngine;

public class ButtonControl : MonoBehaviour
{

    public string MethodCallback;
    public GameObject DialogExit;

    public bool ChangeScreen;

    // Use this for initialization
    void Awake()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }

    void CloseDialogExit()
    {
        if (DialogExit != null)
        {
            // Restores the time scale and sound that the exit dialog paused so gameplay resumes.
            Time.timeScale = 1;
            AudioListener.pause = false;
            DialogExit.SetActive(false);
        }
    }

    void QuitGame()
    {
        // Time scale is set back to 1 before quitting, because the exit dialog leaves it at 0.
        Time.timeScale = 1;
        Application.Quit();
    }
	

    /// <summary>
    /// Unity calls this only when the press and the release both land on this collider.
    /// </summary>
    void OnMouseUpAsButton()
    {
        // While paused only the exit dialog's own buttons respond.
        if (Time.timeScale == 0 && MethodCallback != "CloseDialogExit" && MethodCallback != "QuitGame")
        {
            return;
        }

        if (GameObject.Find("BG") != null)
        {
            GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
        }

        // SendMessage requires a receiver by default, so an empty or misspelled MethodCallback
        // logs an error.
        SendMessage(MethodCallback);
    }



    void OnMouseExit()
    {
        // Restores unit scale whenever the pointer leaves the collider, whatever scale the button
        // had.
        transform.localScale = new Vector3(1, 1, 1);
    }

    void HideBanner()
    {
    }

    void MoreGame()
    {
        MyAdsManager.ShowMoreGame();
    }

    void Home()
    {
        Application.LoadLevel("Home");
    }

    void Play()
    {
        Application.LoadLevel("Intro");
    }



    void PlayGame1()
    {
        // Marks level 1 unlocked and stores its number under "Scene" before loading "Loading".
        // PlayGame2 to PlayGame7 repeat this with their own numbers.
        PlayerPrefs.SetInt("UnlockLevel1", 1);
        PlayerPrefs.SetInt("Scene", 1);
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Replay handlers load their play scene directly and write no PlayerPrefs.
    /// </summary>
    void ReplayGame3()
    {
        Application.LoadLevel("Play3");
    }

    void PlayGame2()
    {
        PlayerPrefs.SetInt("UnlockLevel2", 1);
        PlayerPrefs.SetInt("Scene", 2);
        Application.LoadLevel("Loading");
    }

    void PlayGame3()
    {
        PlayerPrefs.SetInt("UnlockLevel3", 1);
        PlayerPrefs.SetInt("Scene", 3);
        Application.LoadLevel("Loading");
    }

    void PlayGame4()
    {
        PlayerPrefs.SetInt("UnlockLevel4", 1);
        PlayerPrefs.SetInt("Scene", 4);
        Application.LoadLevel("Loading");
    }

    void ReplayGame4()
    {
        Application.LoadLevel("Play4");
    }

    void PlayGame5()
    {
        PlayerPrefs.SetInt("UnlockLevel5", 1);
        PlayerPrefs.SetInt("Scene", 5);
        Application.LoadLevel("Loading");
    }

    void PlayGame6()
    {
        PlayerPrefs.SetInt("UnlockLevel6", 1);
        PlayerPrefs.SetInt("Scene", 6);
        Application.LoadLevel("Loading");
    }

    void PlayGame7() {
        PlayerPrefs.SetInt("UnlockLevel7", 1);
        PlayerPrefs.SetInt("Scene", 7);
        Application.LoadLevel("Loading");
    }
}
