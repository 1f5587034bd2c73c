/*
 * Drives a one-click animated step. A click hides the hint and shows Char. When the animation
 * finishes, Char's sprite is swapped and it tweens to a fixed spot, then the next item is
 * activated.
 */
using UnityEngine;
using Holoville.HOTween;

public class maykhau : MonoBehaviour {
	public GameObject Char;
	public GameObject Help;
	public ActiveToPlay NextItem;
	public GameObject eff;
	public Sprite img;
	public GameObject miengvai;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		// A timeScale of 0 means the game is paused, so the click is ignored. Disabling the
		// collider then blocks repeat clicks.
		if (Time.timeScale == 0){ return; }

		collider2D.enabled = false;
		Destroy(Help);
		Char.SetActive(true);
	}
	void RunAnimation(){
		GetComponent<Animator>().enabled = true;
		GetComponent<Animator>().SetInteger("state", 1);
	}
	void FinishAniamtion(){
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
		Instantiate(eff, transform.position, Quaternion.identity);
		Char.GetComponent<SpriteRenderer>().sprite = img;
		Destroy(miengvai.gameObject);
		TweenParms tp = new TweenParms(); 
		tp.Prop("position", new Vector3(-0.35f,-0.79f,0));
		HOTween.To(Char.transform, 1.5f, tp).ApplyCallback(CallbackType.OnComplete, Next);
	}
	void Next(){
		NextItem.Active();
	}
}
