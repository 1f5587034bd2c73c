using UnityEngine;

public class ShowHelps : MonoBehaviour {
	public GameObject[] Helps;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Hints show only while the pointer is held down on this object.
	/// </summary>
	void OnMouseDown()
	{
		if(Time.timeScale == 0)
		return;
		for(int i=0;i<Helps.Length;i++)
		if(Helps[i] != null)
		{
			Helps[i].SetActive(true);
		}
	}
	
	void OnMouseUp()
	{
		for(int i=0;i<Helps.Length;i++)
		if(Helps[i] != null)
		{
			Helps[i].SetActive(false);
		}
	}
}
