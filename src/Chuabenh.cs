/*
 * Clears a set of marks with a dragged tool. While the tool overlaps a mark named vetdo1 to
 * vetdo6, the mark fades each physics step and its matching help hint is hidden. Once faded far
 * enough, the mark and its hint are destroyed. When Update finds no object tagged "vetdo" left
 * after at least one contact, it plays the finish sound and spawns the effect. It then stops the
 * parent's drag and returns it, and 1.1 seconds later it activates NextItem and destroys itself.
 */
using UnityEngine;

public class Chuabenh : MonoBehaviour {

    public GameObject Parent;
    public GameObject eff;
    public GameObject[] Helps;

    public ActiveToPlay NextItem;

    bool Check;

    // Use this for initialization
    void Start()
    {
    }

    
	// Update is called once per frame
	void Update () {
        if (Time.timeScale == 0)
        {
            return;
        }

        // Check becomes true only after a mark has been touched. This keeps the step from
        // finishing before the player starts. Each mark must carry the "vetdo" tag for the search
        // to wait on it.
        if (Check && GameObject.FindGameObjectWithTag("vetdo") == null)
        {
            if (GameObject.Find("BGScreen") != null)
            {
                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
            }
            Instantiate(eff);

            Parent.GetComponent<DrapItem>().StopMove();
            Parent.GetComponent<DrapItem>().SetPosDefault(false);

            // Clearing Check before the delayed call makes the finish run once, even though Update
            // keeps running for the next 1.1 seconds.
            Check = false;
            Invoke("NextGr", 1.1f);
        }
	}

    void NextGr() {
        NextItem.Active();
        Destroy(this.gameObject);
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // Mark vetdoN maps to Helps[N-1], so Helps needs an entry for every mark that can be
        // touched. A null entry is simply skipped.
        if (other.gameObject.name == "vetdo1" || other.gameObject.name == "vetdo2" || other.gameObject.name == "vetdo3" || other.gameObject.name == "vetdo4" || other.gameObject.name == "vetdo5" || other.gameObject.name == "vetdo6")
        {
            if (other.gameObject.name == "vetdo1" && Helps[0] != null)
            {
                Helps[0].SetActive(false);
            }
            else if (other.gameObject.name == "vetdo2" && Helps[1] != null)
            {
                Helps[1].SetActive(false);
            }
            else if (other.gameObject.name == "vetdo3" && Helps[2] != null)
            {
                Helps[2].SetActive(false);
            }
            else if (other.gameObject.name == "vetdo4" && Helps[3] != null)
            {
                Helps[3].SetActive(false);
            }
            else if (other.gameObject.name == "vetdo5" && Helps[4] != null)
            {
                Helps[4].SetActive(false);
            }else if (other.gameObject.name == "vetdo6" && Helps[5] != null)
            {
                Helps[5].SetActive(false);
            }
            Check = true;
            Color temp = other.gameObject.GetComponent<SpriteRenderer>().color;
            // Alpha drops by 0.03 each physics step. Starting from 1, it is 0.31 after 23 steps
            // and 0.28 after 24, so the mark is destroyed on the 24th step of contact.
            temp = new Color(temp.r, temp.g, temp.b, temp.a - 0.03f);
            other.gameObject.GetComponent<SpriteRenderer>().color = temp;
            if (temp.a <= 0.3f)
            {
                if (other.gameObject.name == "vetdo1" && Helps[0] != null)
                {
                    Destroy(Helps[0]);
                }
                else if (other.gameObject.name == "vetdo2" && Helps[1] != null)
                {
                    Destroy(Helps[1]);
                }
                else if (other.gameObject.name == "vetdo3" && Helps[2] != null)
                {
                    Destroy(Helps[2]);
                }
                else if (other.gameObject.name == "vetdo4" && Helps[3] != null)
                {
                    Destroy(Helps[3]);
                }
                else if (other.gameObject.name == "vetdo5" && Helps[4] != null)
                {
                    Destroy(Helps[4]);
                }
                else if (other.gameObject.name == "vetdo6" && Helps[5] != null)
                {
                    Destroy(Helps[5]);
                }
                Destroy(other.gameObject);
            }
        }
    }
}
