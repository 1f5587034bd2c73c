/*
 * Cleans one target by holding a dragged tool over it. Each physics step of overlap fades the
 * Target's sprite. At alpha 0.3 or below, the target is destroyed, the finish sound and effect
 * play, and the parent's drag stops and returns to its default spot. After 1.1 seconds, Finish
 * moves the current group away, shows the next group and removes this object.
 */
using UnityEngine;

public class CleanTannhan : MonoBehaviour {

    public GameObject parent;
    public Collider2D Target;
    public GameObject eff;

    public GameObject CurrentGR;
    public GameObject NextGr;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update () {

	}

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.Equals(Target))
        {

            Color temp = other.gameObject.GetComponent<SpriteRenderer>().color;
            // Alpha falls by 0.005 per physics step, so a fully opaque target needs about 140
            // steps of contact to reach 0.3.
            temp = new Color(temp.r, temp.g, temp.b, temp.a - 0.005f);
            other.gameObject.GetComponent<SpriteRenderer>().color = temp;
            if (temp.a <= 0.3f)
            {
                if (GameObject.Find("BGScreen") != null)
                {
                    GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                }

                Destroy(other.gameObject);

                parent.GetComponent<DrapItem>().StopMove();
               
                Instantiate(eff);

                parent.GetComponent<DrapItem>().SetPosDefault(false);

                Invoke("Finish", 1.1f);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.Equals(Target))
        {

        }
    }

    void Finish()
    {
        // TweenManager moves the finished group out before the next group is switched on.
        CurrentGR.GetComponent<TweenManager>().MoveToNewPosition(true);
        NextGr.SetActive(true);
        Destroy(this.gameObject);
    }
}
