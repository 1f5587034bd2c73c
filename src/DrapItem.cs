/*
 * A draggable sprite. Update polls for a left-button press whose world point lies inside the
 * object's 2D collider; that press starts a drag, and the object then follows the cursor every
 * frame until release. Release starts a one-second HOTween back to positionDefaultToUse and
 * disables the collider. FinishBack runs after that second, re-enables the collider and, unless a
 * new drag has begun, restores shadow, help objects, animator state and sorting orders.
 * OnMouseDown and OnMouseUp separately swap between a pressed sprite/collider size and the ones
 * captured in Awake, and public methods let other code snap, tween or freeze the item.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// /Script for gameobject
/// </summary>
public class DrapItem : MonoBehaviour 
{
	/// <summary>
	/// Only one action kind exists, so every switch on typeAction here has a single branch.
	/// </summary>
	public enum TypeAction
	{
		Drap,// kéo thả 
	}
	public TypeAction typeAction;                   // loại tương tác
	/// <summary>
	/// Value written back to the Animator "state" integer by BackupHelp once a drag has returned,
	/// when SetStateAnimationWhenDrap is set.
	/// </summary>
	public int StateAniDefault;
	public GameObject Help1;                          // hiên thị hướng dẫn 						
	public GameObject Help2;                          // hiên thị hướng dẫn 		
	public bool SetStateAnimationWhenDrap;            // có hay không animation khi drap
	public int StateAnimationWhenDrap;                // kiểu animation khi drap
	public Vector3 positionDefaultToUse;			  // position default
	public bool ChangeSpriteOnMouseDown; 			  // thay sprite on down hay sử dụng anh khác
	public Sprite Sprite_Down;                        // anh down
	public Vector2 BoxSize_Down;                      // box size down
	public int layerDrap;                             // layer mặc định là 0 , khi drap thì chuyển layer lên dùng int này để cộng thêm
	
	/// <summary>
	/// Own renderer's sorting order read in Awake; BackupLayer assigns it back as an absolute value
	/// instead of subtracting layerDrap.
	/// </summary>
	private int layerDefault;
	
	public GameObject[] OJChild;                     // các object con bên trong
	public GameObject Shadow;                        // object bóng tối


	/// <summary>
	/// Assigned only when an Animator exists, but Update calls it without a check, so
	/// SetStateAnimationWhenDrap requires an Animator on this object.
	/// </summary>
	private Animator animator;
	private Vector3 positionDefault;
	/// <summary>
	/// Unpressed sprite and collider size, captured in Awake only when ChangeSpriteOnMouseDown is
	/// set; BackUpSprite writes them back.
	/// </summary>
	private Sprite Sprite_Up;
	private Vector2 BoxSize_Up;
	/// <summary>
	/// True from the press that starts a drag until the button is released; FinishBack skips its
	/// restore if it has become true again.
	/// </summary>
	private bool moving;
	private void Awake()
	{
		if(ChangeSpriteOnMouseDown)
		{
			if (GetComponent<SpriteRenderer>() != null)
			{
				Sprite_Up = GetComponent<SpriteRenderer>().sprite;
			}	
			if (GetComponent<BoxCollider2D>() != null)
			{
				BoxSize_Up = GetComponent<BoxCollider2D>().size;
			}					
		}
		if (GetComponent<Animator>() != null)
		{
			animator = GetComponent<Animator>();
		}
		positionDefault = transform.position;	

		if (GetComponent<Renderer>() != null)
		{
			layerDefault = GetComponent<Renderer>().sortingOrder;
		}
	}
	/// <summary>
	/// Ignored while the collider is off, which includes the one-second return after a drag.
	/// </summary>
	private void OnMouseUp()
	{
        if (!GetComponent<Collider2D>().enabled)
        {
            return;
        }
		BackUpSprite();
	} 
	private void BackUpSprite()
	{
		if(ChangeSpriteOnMouseDown)
		{
			if (GetComponent<SpriteRenderer>() != null)
			{
				GetComponent<SpriteRenderer>().sprite = Sprite_Up;
			}
			
			if (GetComponent<BoxCollider2D>() != null)
			{
				GetComponent<BoxCollider2D>().size = BoxSize_Up;
			}
					
		}
	}

	void OnMouseDown()
	{
		// A time scale of 0 is the paused state that FullScreen sets while its quit dialog is
		// open.
		if (Time.timeScale == 0)
		{
			return;
		}
		if (!GetComponent<Collider2D>().enabled)
		{
			return;
		}
		// change sprite
		if(ChangeSpriteOnMouseDown)
		{
			if (GetComponent<SpriteRenderer>() != null)
			{
				GetComponent<SpriteRenderer>().sprite = Sprite_Down;
			}
			if (GetComponent<BoxCollider2D>() != null)
			{
				GetComponent<BoxCollider2D>().size = BoxSize_Down;
			}			
		}
	}

 	void Update()
    {	
		if (Time.timeScale == 0)
		{
			return;
		}
        // Drag start is found by polling and OverlapPoint rather than OnMouseDown; the z of the
        // converted point is ignored.
        if (Input.GetMouseButtonDown(0))
        {
			 Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (GetComponent<Collider2D>().OverlapPoint(new Vector2(mousePosition.x, mousePosition.y)))
            {
				if (Help1 != null)
				{
					Help1.SetActive(false);	
				}
				
				if (Help2 != null)
				{
					Help2.SetActive(true);
				}
				if(GameObject.Find("BG") != null)
				{
					GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
				}
				
				if (SetStateAnimationWhenDrap)
				{
					animator.SetInteger("state",StateAnimationWhenDrap);
				}								
				switch (typeAction)
				{
					case TypeAction.Drap:
					{
						// tắt bóng
						if (Shadow != null)
						{
							Shadow.SetActive(false);
						}	
						
						// drap						
						moving = true;
						// thay đổi layer
						if (GetComponent<Renderer>() != null)
						{
							// Raises this and each child's order so the dragged item draws on top,
							// e.g. order 0 with layerDrap 10 becomes 10 during the drag.
							GetComponent<Renderer>().sortingOrder += layerDrap;
						}		
						
						foreach(GameObject OJ in OJChild)
						{
							if (OJ != null)
							{
								// Every non-null child must carry a Renderer, since it is read
								// without a check.
								OJ.GetComponent<Renderer>().sortingOrder += layerDrap;
							}		
						}												
					}
					break;
				}								             	
            }			            
        } 
		if (moving)
		{
			Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Keeps the object's own z so only x and y follow the cursor.
			transform.position = new Vector3(mousePosition.x, mousePosition.y, transform.position.z);			
		}
		
		// Release anywhere ends the drag, not only over this item.
		if (Input.GetMouseButtonUp(0))
		{
			if (moving)
			{
				moving = false;
				RestorePosition();
			}		
		}      
    }  

	/// <summary>
	/// Disabling the collider makes the mouse handlers ignore input until FinishBack turns it back
	/// on.
	/// </summary>
	public void RestorePosition()
	{
		RestorePostionToUse();
		GetComponent<Collider2D>().enabled = false;
	}  
	
	private void RestorePostionToUse()
	{
		TweenParms parms = new TweenParms();
		// The target is a local position, while dragging sets the world position.
		parms.Prop("localPosition", positionDefaultToUse);	
		HOTween.To (transform, 1f, parms);	
		// Delay matches the tween length, so the collider comes back when the item arrives.
		Invoke("FinishBack",1f);	
	}
	private void FinishBack()
	{
		GetComponent<Collider2D>().enabled = true;
		
		// If a new drag has started, shadow, help and layers stay in their drag state.
		if (!moving)
		{
			// delay restore position
			if (Shadow != null)
			{
				Shadow.SetActive(true);
			}
			BackupHelp();	
			BackupLayer();			
		}	
	}

	private void BackupHelp()
	{
		switch (typeAction)
		{
			case TypeAction.Drap:
			{
				if (Help1 != null)
				{
					Help1.SetActive(true);	
				}
				
				if (Help2 != null)
				{
					Help2.SetActive(false);
				}
				if (SetStateAnimationWhenDrap)
				{
					// Fetches the Animator again, with the same requirement that one exists.
					GetComponent<Animator>().SetInteger("state",StateAniDefault);
				}
			}
			break;
		}
	}	
	
	/// <summary>
	/// Destroyed help objects compare equal to null from then on, so later SetActive calls on them
	/// are skipped.
	/// </summary>
	public void RemoveHelp()
	{
		if (Help1 != null)
		{
			Destroy(Help1);	
		}
		
		if (Help2 != null)
		{
			Destroy(Help2);
		}		
	}	
	
	private void BackupLayer()
	{
		if (GetComponent<Renderer>() != null)
		{
			GetComponent<Renderer>().sortingOrder = layerDefault;
		}
		
		// Children are lowered relative to their current order, so each call subtracts layerDrap
		// again whether or not a drag raised them.
		foreach(GameObject OJ in OJChild)
		{
			if (OJ != null)
			{
				OJ.GetComponent<Renderer>().sortingOrder -= layerDrap;
			}				
		}		
	}
	
	/// <summary>
	/// Instant return; help objects and animator state are left as they are, and the collider is
	/// turned on only when asked.
	/// </summary>
	public void SetPosDefaultNotMove(bool activeCollider)
	{
		BackUpSprite();
		BackupLayer();
		transform.localPosition = positionDefaultToUse;
		if (activeCollider)
		{
			GetComponent<Collider2D>().enabled = true;
		}
		
		if (Shadow != null)
		{
			Shadow.SetActive(true);
		}		
	}
	
	/// <summary>
	/// Same as SetPosDefaultNotMove but tweened over one second; no FinishBack is scheduled.
	/// </summary>
	public void SetPosDefault(bool activeCollider)
	{
		BackUpSprite();
		BackupLayer();
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", positionDefaultToUse);	
		HOTween.To (transform, 1f, parms);	
		
		if (activeCollider)
		{
			GetComponent<Collider2D>().enabled = true;
		}
		
		if (Shadow != null)
		{
			Shadow.SetActive(true);
		}			
	}	
	
	/// <summary>
	/// Ends any drag and blocks new ones by disabling the collider; nothing here turns it back on.
	/// </summary>
	public void StopMove()
	{
		GetComponent<Collider2D>().enabled = false;
		moving = false;
		// A return still pending must not turn the collider and layers back on after the step ends.
		CancelInvoke();
		if (Help2 != null)
		{
			Help2.SetActive(false);
		}		
	}
}
