/*
 * Marks a level-select button as available. When it is, the button shows at full opacity and
 * accepts clicks. FinishAnimation passes the highlight animation to the next available button, or
 * back to the first one.
 */
using UnityEngine;

public class CheckActive : MonoBehaviour {

    public int level;
    public Animator ani_BT1;
    public Animator ani_BTNext;

    public bool IsActive;

    void Awake()
    {
        // For level 3 the key read is "UnlockLevel3". Level 1 always counts as unlocked, even with
        // no saved key.
        if (PlayerPrefs.GetInt("UnlockLevel" + level) == 1 || level ==1)
        {
            if (GetComponent<SpriteRenderer>() != null)
            {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }
            if (collider2D != null)
            {
                collider2D.enabled = true;
            }
			
			IsActive = true;
        }
    }

    void FinishAnimation() {
        GetComponent<Animator>().SetInteger("state",1);
        if (ani_BTNext.gameObject.GetComponent<CheckActive>().IsActive)
        {
            ani_BTNext.enabled = true;
            ani_BTNext.SetInteger("state", 0);
        }
        else
        {
            ani_BT1.SetInteger("state", 0);
        }
    }
}
