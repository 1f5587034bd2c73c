/*
 * Plays a one-shot animation and swaps the item halfway through it. CreatAni spawns the prefab,
 * and after timeAni/2 it calls item.AutoChange. When InvisibleOJ is set, it also hides
 * OJNeedInvisible for the full timeAni. For timeAni 2, the swap happens at 1 second and the object
 * reappears at 2 seconds.
 */
using UnityEngine;

public class CreatAnimation : MonoBehaviour {

    public GameObject animation;
    public float timeAni;
    public ItemManager item;

    public bool InvisibleOJ;
    public GameObject OJNeedInvisible;

    bool Created;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void CreatAni()
    {
        // Created blocks repeat calls until Show resets it, so a second call within timeAni/2 is
        // ignored.
        if (!Created)
        {
            if (InvisibleOJ)
            {
                OJNeedInvisible.SetActive(false);
                Invoke("VisibleOJ", timeAni);
            }

            Instantiate(animation);
            Created = true;
            Invoke("Show", timeAni / 2);
        }
    }

    void VisibleOJ() {
        OJNeedInvisible.SetActive(true);
    }

    void Show()
    {
        item.AutoChange();
        Created = false;
    }
}
