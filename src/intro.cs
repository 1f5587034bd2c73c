using UnityEngine;

public class intro : MonoBehaviour {
	// Use this for initialization
	void Start () {

				// Requires an AudioSource on this object. Playback starts 1.5 seconds after Start.
		audio.PlayDelayed (1.5f);
		} 
	
	// Update is called once per frame
	void Update () {
	}
}
