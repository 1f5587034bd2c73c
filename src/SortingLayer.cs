using UnityEngine;

public class SortingLayer : MonoBehaviour {
public bool IsSortLayer;
   public bool IsDestroy;
   public int layer;
	public float timeLife;
   void Awake()
   {
	   // Both options act in Awake, so they must be set in the inspector before the object loads.
	   if(IsSortLayer == true)
	   {
		 renderer.sortingOrder = layer;
	   }
	   if(IsDestroy == true)
	   {
		   Invoke("Kill",timeLife);
	   }
   }

   void Kill()
   {
	   Destroy(gameObject);
   }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
