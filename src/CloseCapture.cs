/*
 * Closes a capture view. The private CloseCap method is reached by name, for example through
 * SendMessage. It hides the optional panel, plays the click sound when a "BG" object exists, hides
 * gr and shows gr_button again.
 */
using UnityEngine;

public class CloseCapture : MonoBehaviour {

    public GameObject gr;
    public GameObject gr_button;

    public GameObject Panel;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void CloseCap()
    {
        if (Panel != null)
        {
            Panel.SetActive(false);
        }

        if (GameObject.Find("BG") != null)
        {
            GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
        }

        gr.SetActive(false);
        gr_button.SetActive(true);
    }
}
