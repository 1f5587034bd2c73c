/*
 * An item that follows the cursor whenever its collider is enabled and, while the pointer is over
 * it, swaps the begin help for the end helps. Touching Target1 or Target2 through a trigger marks
 * that target done, shows its sprite, snaps the item back to its Awake position and disables the
 * collider. FinishItem checks both flags: with one left it restores the begin help; with both done
 * it plays a sound, spawns the firework and three seconds later destroys both targets. Releasing
 * the mouse also snaps the item back and, while a target remains, disables the collider.
 */
using UnityEngine;

public class Duachuot : MonoBehaviour 
{
	public GameObject HelpBegin,HelpEnd1, HelpEnd2;
	/// <summary>
	/// World position from Awake; every return snaps here instantly rather than tweening.
	/// </summary>
	private Vector3 positionDefaultToUse;
		
	public Collider2D Target1,Target2;
	
	/// <summary>
	/// Set by trigger contact with the matching target; both true means the group is complete.
	/// </summary>
	public bool FinishAction1, FinishAction2;
	
	public GameObject firework;
	
	public Control1 control;
	private void Awake()
	{
		positionDefaultToUse = transform.position;		
	}
	// Use this for initialization
	void Start () 
	{
				
	}
	
	/// <summary>
	/// Runs only for a release over this object's collider, and is ignored while the collider is
	/// disabled.
	/// </summary>
	void OnMouseUp()
	{
        if (!GetComponent<Collider2D>().enabled)
        {
            return;
        }
		transform.position = positionDefaultToUse;
		if (HelpEnd1 != null)
		{
			HelpEnd1.SetActive(false);
		}
		
		if (HelpEnd2 != null)
		{
			HelpEnd2.SetActive(false);
		}
		
		// restor begin help
		if (!FinishAction1 || !FinishAction2)
		{
			if (HelpBegin != null)
			{
				HelpBegin.SetActive(true);
			}		
			// Nothing in this class re-enables the collider, so the item stays put after this
			// until other code turns it on.
			GetComponent<Collider2D>().enabled = false;		
		}	
	} 
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.timeScale == 0)
		{
			return;
		}
		// Following depends on the collider being enabled, not on a button being held.
		if (GetComponent<Collider2D>().enabled)
		{
			 Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (GetComponent<Collider2D>().OverlapPoint(new Vector2(mousePosition.x, mousePosition.y)))
            {
				 // active help end
				if (HelpBegin != null)
				{
					HelpBegin.SetActive(false);
				}
					
				if (HelpEnd1 != null)
				{
					HelpEnd1.SetActive(true);
				}
				
				if (HelpEnd2 != null)
				{
					HelpEnd2.SetActive(true);
				}												             	
            }        
			
			// Moves even when the pointer is not over the item, keeping its own z.
			transform.position = new Vector3(mousePosition.x, mousePosition.y, transform.position.z);
		}
	}
	private void OnTriggerEnter2D(Collider2D other)
	{				
		// Compares the touched collider with the assigned target references, so only those two
		// objects count.
		if (other.Equals(Target1) )
		{			
			// Disabling the target's collider stops a second contact; enabling its SpriteRenderer
			// shows the placed piece.
			Target1.enabled = false;
			Target1.GetComponent<SpriteRenderer>().enabled = true;
			
			// set pos default
			transform.position = positionDefaultToUse;
			GetComponent<Collider2D>().enabled = false;
			// xóa help end
			if (HelpEnd1 != null)
			{
				Destroy(HelpEnd1);
			}
			// Set before FinishItem so its check sees this target as done.
			FinishAction1 = true;
			
			FinishItem();
			
			if (HelpEnd1 != null)
			{
				HelpEnd1.SetActive(false);
			}
			
			if (HelpEnd2 != null)
			{
				HelpEnd2.SetActive(false);
			}
		}
		else if (other.Equals(Target2) )
		{	
			
			Target2.enabled = false;
			Target2.GetComponent<SpriteRenderer>().enabled = true;
			// set pos default
			transform.position = positionDefaultToUse;
			GetComponent<Collider2D>().enabled = false;
			// xóa help end
			if (HelpEnd2 != null)
			{
				Destroy(HelpEnd2);
			}
			FinishAction2 = true;
			
			FinishItem();
			
			if (HelpEnd1 != null)
			{
				HelpEnd1.SetActive(false);
			}
			
			if (HelpEnd2 != null)
			{
				HelpEnd2.SetActive(false);
			}
		}		
	}
	
	// finish
	private void FinishItem()
	{
		// One target still open: the item stays disabled with the begin help shown.
		if (!FinishAction1 || !FinishAction2)
		{
			// restor begin help
			if (HelpBegin != null)
			{
				HelpBegin.SetActive(true);
			}		
			GetComponent<Collider2D>().enabled = false;				                		   
		}
		else
		{
			// sound
			if(GameObject.Find("BGScreen") != null)
			{
				GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
			}				
			Instantiate(firework);
			// Targets are removed three seconds later, leaving time for the firework.
			Invoke("NextGroup" , 3);
		}
	}
	/// <summary>
	/// Destroys the whole target GameObjects, not only their colliders.
	/// </summary>
	private void NextGroup()
	{
		// destroy 2 object
		if (Target1.gameObject != null)
		{
			Destroy(Target1.gameObject);
		}
		
		if (Target2.gameObject != null)
		{
			Destroy(Target2.gameObject);
		}		
	
	}	
}
