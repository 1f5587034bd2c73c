/*
 * Moves the object over one second between posNew and the local position it had at Awake, and
 * destroys it when the move ends if asked to.
 */
using UnityEngine;
using Holoville.HOTween;
public class TweenManager : MonoBehaviour {

	public Vector3 posNew;
	private Vector3 posDf;
	private bool destroy;
	// Use this for initialization
	void Awake () {
		// Local space, as the tweens move localPosition.
		posDf = transform.localPosition;
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void MoveToNewPosition(bool des)
	{
		// destroy is shared by both moves, so the flag from the latest call decides for any tween
		// still running.
		destroy = des;
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition",posNew);
		HOTween.To(this.transform,1,parms).ApplyCallback(CallbackType.OnComplete,Kill);
	}
	
	public void MoveToPositionDefault(bool des)
	{
		destroy = des;
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition",posDf);
		HOTween.To(this.transform,1,parms).ApplyCallback(CallbackType.OnComplete,Kill);
	}
	
	
	void Kill()
	{
		if(destroy == true)
		{
			Destroy(this.gameObject);
		}
	}
	
	public void SetPositionDefault()
	{
		transform.localPosition = posDf;
	}
}
