using UnityEngine;

public class effDo : MonoBehaviour {
	public GameObject eff;
	public GameObject thuoc;
	public GameObject CharOJ;
	public ActiveToPlay NextItem;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Shows thuoc, spawns the effect at CharOJ and activates the next step. It then destroys
	/// itself, so this runs once.
	/// </summary>
	void FinishDo(){
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
		thuoc.SetActive(true);
		Instantiate(eff, CharOJ.transform.position, Quaternion.identity);
		NextItem.Active();
		Destroy (gameObject);
	}
}
