/*
 * Removes an object named "Longmayroi" with a dragged tool. Touching it destroys it, and touching
 * objects tagged "longmay" spawns particles at most once per second. Once no "Longmayroi" exists,
 * the step finishes either from Update or on mouse release. It stops and returns the parent's
 * drag, spawns the effect, activates NextItem and destroys this tool. Only the Update path plays
 * the finish sound.
 */
using UnityEngine;

public class CreatEffLongmay : MonoBehaviour {

    public GameObject effParticles;
    public ActiveToPlay NextItem;
    public GameObject eff;
    public GameObject Parent;

    bool Creat;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        if (Time.timeScale == 0)
        {
            return;
        }

        // The object is searched for by name every frame. If none exists when this component runs,
        // the step finishes on its first unpaused frame.
        if (GameObject.Find("Longmayroi") == null)
        {
            if (GameObject.Find("BGScreen") != null)
            {
                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
            }
            Parent.GetComponent<DrapItem>().StopMove();
            Parent.GetComponent<DrapItem>().SetPosDefault(false);
            Instantiate(eff);
            NextItem.Active();
            Destroy(this.gameObject);
        }
    }


    void OnMouseUp()
    {

        // A disabled collider means the tool is not in play yet, so releases are ignored.
        if (!collider2D.enabled)
        {
            return;
        }


        if (GameObject.Find("Longmayroi") == null)
        {
            Parent.GetComponent<DrapItem>().StopMove();
            Parent.GetComponent<DrapItem>().SetPosDefault(false);
            Instantiate(eff);
            NextItem.Active();
            Destroy(this.gameObject);
        }


    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Longmayroi")
        {

            Destroy(other.gameObject);
        }
    }
    void OnTriggerStay2D(Collider2D other)
    {
        // Creat throttles the particles. Contact lasting 2.5 seconds gives bursts at about 0, 1
        // and 2 seconds, because ActiveCreat clears the flag one second after each burst.
        if (other.tag == "longmay" && !Creat)
        {
            Creat = true;
            Invoke("ActiveCreat", 1f);
            Instantiate(effParticles, transform.position, Quaternion.Euler(Vector3.zero));
        }



    }

    void ActiveCreat()
    {
        Creat = false;
    }
}
