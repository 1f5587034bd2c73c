using UnityEngine;

public class CreatDuachu : MonoBehaviour {


    public ActiveToPlay Duachuot;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Tap activates the linked step, even if it has already been activated.
    /// </summary>
    void OnMouseDown()
    {
        if (Time.timeScale == 0)
        {
            return;
        }

        Duachuot.Active();
    }
}
