/*
 * Runs the drop sequence when this dragged item's trigger meets its Target collider. The item
 * flies above the target while spinning, then settles onto it. Both objects are then removed and
 * the ControlScreen advances. Each step starts the next through HOTween OnComplete callbacks or
 * Invoke.
 */
using UnityEngine;
using Holoville.HOTween;

public class TweenTarget : MonoBehaviour {
	
	public Collider2D Target;
	public ControlScreen myControl;
	public GameObject eff;
	public GameObject DoneImg;
	public GameObject effDrap;
	private GameObject gDrap;
	// Use this for initialization
	void Start () {
	}
	
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.Equals(Target)) {
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioStar1();
			gameObject.tag = "Untagged";
		 	// Both colliders are disabled so the match fires once and no later contact restarts
		 	// the sequence.
		 	collider2D.enabled = false;
			Target.collider2D.enabled  =false;
			GetComponent<DrapItem>().StopMove();
		 	TweenOutItem();
			gDrap = Instantiate(effDrap, transform.position, Quaternion.Euler(Vector3.zero)) as GameObject;
			gDrap.transform.parent = transform;
		}
	}

	void TweenOutItem(){

		TweenParms tp = new TweenParms(); 
		tp.Prop("position",Target.transform.position+new Vector3(0,2,0));
		// The spin is relative. With the item at z 30°, 720 minus 30 turns it 690° and it ends
		// upright. When the item is unrotated, the target's angle is added instead: 15 gives 735°
		// and the item ends at 15°, matching the target.
		if (transform.localRotation.z != 0){
		tp.Prop("rotation",new Vector3(0,0,720)-transform.localRotation.eulerAngles, true);}
		else if (transform.localRotation.z == 0){
		tp.Prop("rotation",new Vector3(0,0,720)+Target.transform.localRotation.eulerAngles, true);}
		HOTween.To(transform, 0.7f, tp).ApplyCallback(CallbackType.OnComplete,TweenInItem);
	}
	
	void TweenInItem(){
		TweenParms tp = new TweenParms(); 
		tp.Prop("position",Target.transform.position);
		tp.Prop("localScale", Target.gameObject.transform.localScale);
		HOTween.To(transform, 1.0f, tp).ApplyCallback(CallbackType.OnComplete,Finish);
	}
	void Finish(){
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
		Destroy(gDrap.gameObject);
		DoneImg.SetActive(true);
		Target.GetComponent<ItemFind>().Finish();
		Instantiate(eff, Target.transform.position, Quaternion.identity);
		// The 1.5 second delay keeps DoneImg and the effect visible before Next removes both
		// objects.
		Invoke("Next", 1.5f);
	}
	void Next(){
		DoneImg.SetActive(false);
		Destroy(Target.gameObject);
		myControl.FindItem();
		Destroy(gameObject);
	}

}
