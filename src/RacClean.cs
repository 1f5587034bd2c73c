/*
 * Cleans one spot with a single click. The click disables the collider so it cannot repeat,
 * removes the hint and calls Clean. Clean moves Char to CharPosition, sets its Animator state to
 * 2, places and shows the effect here and starts this object's Animator. Finish is reached by
 * name, not from the code here. It sets Char back to state 1, hides the effect, hands over to
 * NextItem or to the success screen, and then destroys this spot.
 */
using UnityEngine;

public class RacClean : MonoBehaviour {

    public GameObject Help;
    public GameObject Char;
    public Vector3 CharPosition;
    public ActiveToPlay NextItem;

    public GameObject effBui;

    public Control1 Control;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
    }

    void OnMouseDown() {
        if (Time.timeScale == 0)
        {
            return;
        }
       

        collider2D.enabled = false;
        Destroy(Help);
        Clean();
    }

    public void Clean() {
        Char.transform.position = CharPosition;
        Char.GetComponent<Animator>().SetInteger("state",2);
        effBui.transform.position = transform.position;
        effBui.SetActive(true);
        GetComponent<Animator>().enabled = true;
    }

    void Finish() {
        Char.GetComponent<Animator>().SetInteger("state", 1);
        effBui.SetActive(false);

        // With no NextItem assigned, this spot is treated as the last one and the screen's success
        // sequence runs.
        if (NextItem != null)
        {
            NextItem.Active();
        }
        else {
            Control.SuccessScreen();
        }

        Destroy(gameObject);
    }
}
