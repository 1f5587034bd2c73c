/*
 * Button press effect: the object scales to 0.8 over timeEff, back to 1 over timeEff, and then
 * optionally sends MessageCallback to OJCallback, with no error if nothing receives it.
 */
using UnityEngine;
using Holoville.HOTween;
public class TweenPress : MonoBehaviour {
 public bool EnableCallback = false;
	public GameObject OJCallback;
	public string MessageCallback;
	public float timeEff;
	private bool IsPress = false;
	public bool DisableAnimator = false;
	
	void OnMouseUpAsButton()
	{
		Press();
	}
	
	void FinishTweenPress()
	{
		IsPress = false;
	}
		
    public void Press()
	{
		// IsPress blocks new presses for the whole 2 × timeEff cycle; it is cleared only in
		// CallBack.
		if(IsPress == false)
		{
			if(DisableAnimator == true)
			{
				// The Animator is stopped and the transform reset so the tween starts from plain
				// scale and rotation.
				GetComponent<Animator>().enabled = false;
				this.transform.localScale = new Vector3(1,1,1);
				this.transform.localRotation = Quaternion.Euler(Vector3.zero);
			}
			IsPress = true;
			TweenParms parms = new TweenParms();
			parms.Prop("localScale",new Vector3(0.8f,0.8f,1));
			HOTween.To(this.transform,timeEff,parms);
			Invoke("PressUp",timeEff);
		}
	}
	
	void PressUp()
	{
		TweenParms parms = new TweenParms();
		parms.Prop("localScale",new Vector3(1f,1f,1));
		HOTween.To(this.transform,timeEff,parms);
		Invoke("CallBack",timeEff);
	}
	
	void CallBack()
	{
		FinishTweenPress();
		if(EnableCallback)
		{
		   OJCallback.SendMessage(MessageCallback,SendMessageOptions.DontRequireReceiver);
		}
	}
}
