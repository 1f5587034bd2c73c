/*
 * Ends a screen: SuccessScreen plays the screen-finish sound through "BGScreen" when it is
 * present. It then shows the finish effect and enables the optional Animator so it starts playing.
 */
using UnityEngine;

public class Control1 : MonoBehaviour {

    public GameObject effFinish;

    public Animator ani;


    public void SuccessScreen()
    {

        if (GameObject.Find("BGScreen") != null)
        {
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishScreen();
        }

        effFinish.SetActive(true);

        if (ani != null)
        {
            ani.enabled = true;
        }
    }
}
