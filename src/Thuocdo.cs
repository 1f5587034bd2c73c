using UnityEngine;

public class Thuocdo : MonoBehaviour {
	public GameObject Help;
	public GameObject eff;
	private Vector3 posdf;
	// Use this for initialization
	void Start () {
	   posdf = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		if(Time.timeScale == 0)
		return;
		// Help must be assigned; the pointer tap hides this object and shows the effect once.
		Destroy(Help.gameObject);
		collider2D.enabled = false;
		eff.SetActive(true);
		this.gameObject.SetActive(false);
	}
}
