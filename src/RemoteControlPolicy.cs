/*
 * Shows or hides the privacy button and policy popup according to settings on the "LoadAdsApp"
 * object. Awake reads LoadRemotePolicy once to set both. Update then keeps the button in step with
 * TestConnect each frame. The button is visible only while both connection checks pass and the
 * remote setting is On. For example, if the button is shown while connected and the connection
 * drops, it is hidden on the next frame. ShowPopup is private, so it is reached by name.
 */
using Holoville.HOTween;
using UnityEngine;

public class RemoteControlPolicy : MonoBehaviour
{

    private LoadRemotePolicy RemoteCtrl;
    private TestConnect TestConnect;
    public GameObject BtPrivacy;
    public GameObject PopUpPolicy_destroy;
    public GameObject PopUpPolicy2_dontDestroy;



    void Awake()
    {
        // Without a "LoadAdsApp" object both references stay null, and the button and popup keep
        // the scene's state.
        if (GameObject.Find("LoadAdsApp") != null)
        {
            RemoteCtrl = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>();
            TestConnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
        }
        if (RemoteCtrl == null)
        {
            return;
        }


        // Off hides the button, and any other value shows it.
        if (RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.Off)
        {
            BtPrivacy.SetActive(false);
        }
        else
        {
            BtPrivacy.SetActive(true);
        }


        if (RemoteCtrl.PolicyShow == LoadRemotePolicy.PolicyControl.Off)
        {
            if (PopUpPolicy_destroy != null)
            {
                PopUpPolicy_destroy.SetActive(false);
            }
        }
        else
        {
            if (PopUpPolicy_destroy != null)
            {
                PopUpPolicy_destroy.SetActive(true);
            }
        }




    }


    // Use this for initialization
    void Start()
    {
       
    }



    void ShowPopup()
    {
        PopUpPolicy2_dontDestroy.SetActive(true);
    }




    void Update()
    {
        // Without a TestConnect, the button keeps the state Awake gave it.
        if (TestConnect == null)
        {
            return;
        }
        // Either connection check failing is enough to hide the button, whatever the remote
        // setting is.
        if (!TestConnect.InternetConnect() || !TestConnect.Connected)
        {
            if (BtPrivacy.activeInHierarchy)
            {
                BtPrivacy.SetActive(false);
            }
        }



        if (TestConnect.InternetConnect() && TestConnect.Connected && RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.On)
        {
            if (!BtPrivacy.activeInHierarchy)
            {
                BtPrivacy.SetActive(true);
            }
        }

        // This block keeps the button hidden while the setting is Off, even if something else
        // turns it on.
        if (TestConnect.Connected && RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.Off)
        {
            if (BtPrivacy.activeInHierarchy)
            {
                BtPrivacy.SetActive(false);
            }
        }
    }
}
