/*
 * Shrinks the object by 0.015 on each frame where IsDestroy was set, clearing the flag each time,
 * and destroys it once x scale reaches 0.6. From a scale of 1 this takes 27 triggers.
 */
using UnityEngine;

public class SoapDestroy : MonoBehaviour {
public bool IsDestroy;
	private ParticleSystem par;
	// Use this for initialization
	void Start () {
 	  par = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 0)
		return;
		if(IsDestroy == true)
		{
			IsDestroy = false;
			transform.localScale = new Vector3(transform.localScale.x - 0.015f, transform.localScale.y - 0.015f,1);
			if(transform.localScale.x <=0.6f)
			{
				KillParticles();
			}
		}
	}
	
	
	
	void KillParticles()
	{
		Destroy(this.gameObject);
	}
}
