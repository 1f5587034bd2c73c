/*
 * Finishes a step once every soap bubble is gone. Bubbles tagged "Soap" that overlap this object
 * are flagged through SoapDestroy.IsDestroy, and leaving clears that flag again. When Update sees
 * no "Soap" object left after at least one contact, it plays the finish sound, optionally spawns
 * the effect at TransformEff and activates NextItem. It then tells the parent DrapItem to remove
 * its help.
 */
using UnityEngine;

public class ClearBubble : MonoBehaviour {

    public Transform TransformEff;
    public GameObject eff;
    public DrapItem  Parent;
    public ActiveToPlay NextItem;

     public bool Check;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        if (Time.timeScale == 0)
        {
            return;
        }

        // Check is set only by a touch and is reset immediately, so this completion block runs
        // once per touch sequence.
        if (Check && GameObject.FindGameObjectWithTag("Soap") == null)
        {
            if (GameObject.Find("BGScreen") != null)
            {
                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
            }
            Check = false;
            if (eff != null)
            {
                // TransformEff is read only when eff is assigned, so it may be left empty together
                // with eff.
                Instantiate(eff,TransformEff.position,Quaternion.identity);
            }
            NextItem.Active();
            Parent.RemoveHelp();
        }
	}

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Soap")
        {
            Check = true;
            other.GetComponent<SoapDestroy>().IsDestroy = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Soap")
        {
            other.GetComponent<SoapDestroy>().IsDestroy = false;
        }
    }
}
