/*
 * Scene setup and back-key handling. Start forces the main camera's aspect, makes every
 * GraphicRaycaster also be blocked by 2D and 3D objects, and shows or hides the banner by
 * EnableBanner. Each Escape press closes the first open popup among TermOfUse2, TermOfUse1 and
 * xmlTems, in that order; when none is open it toggles the quit dialog, which pauses game time and
 * audio while shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullScreen : MonoBehaviour {
    public GameObject DialogQuit;
    /// <summary>
    /// Filled once in Start; raycasters created later keep their own blocking setting.
    /// </summary>
    GraphicRaycaster[] gr;
    public bool EnableBanner=false;
    public AppInAppAdsZoneB appads;
    // Use this for initialization
    void Start()
    {
        // Fixed width-to-height ratio of about 5:3, whatever the screen shape.
        GameObject.Find("Main Camera").GetComponent<Camera>().aspect = 1.6666666f;
        gr = FindObjectsOfType(typeof(GraphicRaycaster)) as GraphicRaycaster[];
        if (gr != null)
        {
            foreach(GraphicRaycaster gc in gr)
            {
                // All lets physics objects in both 2D and 3D that sit in front of the UI block
                // clicks on it.
                gc.blockingObjects = GraphicRaycaster.BlockingObjects.All;
            }
        }
        if (EnableBanner)
        {
            MyAdsManager.ShowBanner();
        }
        else
        {
            MyAdsManager.HideBanner();
        } 
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {           
            // Popups are checked in fixed priority; closing one ends the press so a single Escape
            // closes only one thing.
            if (GameObject.Find("TermOfUse2") != null)
            {
                if (GameObject.Find("TermOfUse2").activeSelf)
                {
                    GameObject.Find("TermOfUse2").GetComponent<TermOfUse>().ClosePopup();
                    return;
                }
            }     
            if(GameObject.Find("TermOfUse1") != null)
            {
                if (GameObject.Find("TermOfUse1").activeSelf)
                {
                    GameObject.Find("TermOfUse1").GetComponent<TermOfUse>().ClosePopup();
                    return;
                }
            }   
            Debug.Log(GameObject.Find("xmlTems"));
            if (GameObject.Find("xmlTems")!=null)
            {
                if (GameObject.Find("xmlTems").activeSelf)
                {
                    GameObject.Find("xmlTems").SetActive(false);
                    return;
                }
            }
            // The quit dialog is reached only when no popup was open.
            if (DialogQuit != null)
            {
                showQuitDialog();
            }
        }       
    }
    /// <summary>
    /// Toggles the dialog: opening sets time scale 0, which makes the drag scripts' Update return
    /// early, and pauses all audio; closing reverses both.
    /// </summary>
    public void showQuitDialog()
    {
        if (!DialogQuit.activeInHierarchy)
        {
            AudioListener.pause = true;
            Time.timeScale = 0;
			 
            // Banner is touched only when EnableBanner is set; ItemManager can clear it so the
            // banner is not brought back.
            if(EnableBanner)
			{
				MyAdsManager.HideBanner();
			}			          
            DialogQuit.SetActive(true);
        }
        else
        {
            AudioListener.pause = false;
            Time.timeScale = 1;
            if (EnableBanner)
            {
                MyAdsManager.ShowBanner();
            }
            DialogQuit.SetActive(false);
        }
    }
}
