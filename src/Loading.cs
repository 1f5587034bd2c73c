/*
 * A loading screen that runs one of three flows chosen by caseToUse, read from LoadRemotePolicy on
 * the LoadAdsApp object or left at default 2, and ends in Next, which loads Play0 to Play8 by the
 * saved "Scene" value. Case 1 hides the Canvas, may show an interstitial first, then shows the
 * Canvas and counts loadTime seconds. Case 2 plays the loading animation and counts each second,
 * trying an interstitial from showTime onward. Case 3 hides the Canvas, may show an interstitial
 * and moves on at once. Interstitials are shown only when fewer than four have been shown and one
 * is loaded.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
    private GameObject canvasPause;
    private int loadTime = 5;
    private int showTime = 2;
    private int caseToUse = 2;
    /// <summary>
    /// Seconds counter; case 2 starts at -1 because docase2 counts once immediately, bringing it to
    /// 0 before the one-second ticks begin.
    /// </summary>
    private int timeSpend = -1;
    // Use this for initialization
    void Start () {
        //load config here
        MyAdsManager.HideBanner();
        // Reads the LoadAdsApp object carried over from the earlier scene; without it the defaults stay.
        if (GameObject.Find("LoadAdsApp") != null)
        {
            loadTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime;
            showTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().showTime;
            caseToUse = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse;
        }
        // The loading animation stays still until a flow sets its speed and enables it.
        GameObject.Find("ImageLoad").GetComponent<Animator>().enabled = false;
        // Any other value starts no flow, so the scene never calls Next.
        switch (caseToUse)
        {
            case 1:
                timeSpend = 0;
                docase1();
                break;
            case 2:
                timeSpend = -1;
                docase2();
                break;
            case 3:
                timeSpend = -1;
                docase3();
                break;
        }  
    }
    void loadingCase()
    {
        // Case 1 starts at 0 with its first tick after one second, so loadTime 5 calls Next at the
        // fifth tick.
        timeSpend++;
        Debug.Log("timer "+ timeSpend);
        if (timeSpend >= loadTime)
        {
			
            CancelInvoke();
            Next();
        }		
    }
    public void startCaseone()
    {
        // Uses the reference stored in docase1, because GameObject.Find cannot find the Canvas
        // once it is inactive.
        canvasPause.SetActive(true);
        // Speed scales inversely with loadTime, e.g. 5 gives 0.4 and 2 gives 1.0.
        float animationShow = 2f / loadTime;
        Debug.Log("animationShow " +animationShow);
        GameObject.Find("ImageLoad").GetComponent<Animator>().speed = animationShow;
        GameObject.Find("ImageLoad").GetComponent<Animator>().enabled= true ;
        InvokeRepeating("loadingCase", 1, 1);
    }
    void docase1()
    {
        canvasPause= GameObject.Find("Canvas");
        canvasPause.SetActive(false);
        if (MyAdsManager.GetNumAdsShow() < 4)
        {
            
            Debug.Log("MyAdsManager.interstitial.IsLoaded()  " + MyAdsManager.interstitial.IsLoaded());
            if (MyAdsManager.interstitial.IsLoaded())
            {
                // The Canvas returns and the count begins half a second after the interstitial is
                // requested.
                Invoke("startCaseone", 0.5f);
                MyAdsManager.ShowInterStitial();
            }
            else
            {
                startCaseone();
            }
        }else
        {
            startCaseone();
        }
    }
    void docase2()
    {
        float animationShow = 2f / loadTime;
        GameObject.Find("ImageLoad").GetComponent<Animator>().speed = animationShow;
        GameObject.Find("ImageLoad").GetComponent<Animator>().enabled = true;
        // With loadTime 0 this first count already calls Next, and the branch below then either
        // shows an interstitial or calls Next again.
        doLoadingCount();
        if (loadTime ==0)
        {
            if (MyAdsManager.GetNumAdsShow() < 4)
            {
                if (MyAdsManager.interstitial.IsLoaded())
                {
                    CancelInvoke();
                    MyAdsManager.ShowInterStitial();
                }
                else
                {
                    Next();
                }
            }else
            {
                Next();
            }
            
        }
        else
        {
            // Example: loadTime 5 and showTime 2 give ticks 1 to 5; from tick 2 an interstitial is
            // tried each second, and tick 5 calls Next.
            InvokeRepeating("doLoadingCount", 1, 1);
        }  
    }
    void docase3()
    {
        // Case 3 keeps no reference, so the Canvas stays hidden.
        GameObject.Find("Canvas").SetActive(false);
        if (MyAdsManager.GetNumAdsShow() < 4)
        {
            if (MyAdsManager.interstitial.IsLoaded())
            {               
                MyAdsManager.ShowInterStitial();
                
            }
        }
        Next();
    }
	void ShowInterStitial()
    {
        // When an ad is available, counting stops and Next is called before the ad is shown.
        if (MyAdsManager.GetNumAdsShow() < 4 && MyAdsManager.interstitial.IsLoaded())
        {
            CancelInvoke();
            Next();
            MyAdsManager.ShowInterStitial();
        }
    }
	void Update () {
	
	}
    void doLoadingCount()
    {
        timeSpend++;
        if (timeSpend >= loadTime)
        {
            Debug.Log("Done Loading");
            CancelInvoke();
            Next();
        }
        // Runs after the loadTime check, so on the last tick Next can be followed by
        // ShowInterStitial calling Next again.
        if(timeSpend >= showTime)
        {
            ShowInterStitial();
        }
    }
    public void Next()
    {
        // A missing "Scene" key reads as 0 and loads Play0; values outside 0 to 8 load nothing.
        if (PlayerPrefs.GetInt("Scene") == 0)
        {
            Application.LoadLevel("Play0");
        }
        else if (PlayerPrefs.GetInt("Scene") == 1)
        {
            Application.LoadLevel("Play1");
        }
        else if (PlayerPrefs.GetInt("Scene") == 2)
        {
            Application.LoadLevel("Play2");
        }
        else if (PlayerPrefs.GetInt("Scene") == 3)
        {
            Application.LoadLevel("Play3");
        }
        else if (PlayerPrefs.GetInt("Scene") == 4)
        {
            Application.LoadLevel("Play4");
        }
        else if (PlayerPrefs.GetInt("Scene") == 5)
        {
            Application.LoadLevel("Play5");
        }
        else if (PlayerPrefs.GetInt("Scene") == 6)
        {
            Application.LoadLevel("Play6");
        }
        else if (PlayerPrefs.GetInt("Scene") == 7)
        {
            Application.LoadLevel("Play7");
        }
        else if (PlayerPrefs.GetInt("Scene") == 8)
        {
            Application.LoadLevel("Play8");
        }
    }
    void OnDestroy()
    {

    }
}
