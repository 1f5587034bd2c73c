using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shared ad state lives in statics, so any instance or static caller sees the same banner and
/// interstitial.
/// </summary>
public class MyAdsManager : MonoBehaviour
{
	
	private static int numAdsShow = 0;
	public static bool firstPlay = false;
	
	public static int GetNumAdsShow()
	{
		return numAdsShow;
	}
	
	public static string myURL="market://search?q=pub:veltenor+Studio";
	
	public static void ShowMoreGame()
	{
		Application.OpenURL(myURL);
	}
	
  
	private static BannerView bannerView;
	
	private static AdRequest request;
	
	public static InterstitialAd interstitial;
	
	
	private static bool created = false ;
	
	
	private static string BANNERID= "ca-app-pub-0000000000000000/0000000000";
	private static string INTERSTITITALID = "ca-app-pub-0000000000000000/1111111111";
	
	void Awake()
	{
		// Only the first instance creates the ads; later scene loads reuse the static banner and
		// interstitial.
		if(bannerView != null )
		 return;
		bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
		
		// Create an empty ad request.
		request = new AdRequest.Builder().Build();

		// Load the banner with the request.
		bannerView.LoadAd(request);
		
		interstitial = new InterstitialAd(INTERSTITITALID);
		
		interstitial.OnAdClosed += HandleInterstitialClosed;
		
	
		AdRequest request1 = new AdRequest.Builder().Build();
		interstitial.LoadAd(request1);
		
	}
	
	
	// Use this for initialization
	void Start () {
		HideBanner();
	}
	
	
	private void NextScreen()
	{
		
		Application.LoadLevel("Home");
	}
	
	
	// Update is called once per frame
	void Update () {
	   	
	}
	
	
	public static void  ShowBanner()
	{
		if(Application.isEditor)
		 return;
		// Outside the editor this needs Awake to have run first, or bannerView is still null.
		bannerView.Show();
	}
	
	public static void HideBanner()
	{
		if(Application.isEditor)
		 return;
		bannerView.Hide();
	}
	
	
	
	public static void ShowInterStitial()
	{
		if(Application.isEditor)
		return;
		
		// At most four interstitials are shown; each one shown is counted.
		if(numAdsShow <4)
		{
			if(interstitial.IsLoaded())
			{
			interstitial.Show();
			numAdsShow++;
			}
		}
	  
	}

	/// <summary>
	/// An interstitial is shown once, so after closing it is destroyed and a fresh one is created,
	/// rehooked and loaded for the next show.
	/// </summary>
	public  void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
	
		interstitial.Destroy();
		interstitial = new InterstitialAd(INTERSTITITALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest request1 = new AdRequest.Builder().Build();
		interstitial.LoadAd(request1);
		Debug.Log("close called");
	}
	
	void OnDestroy()
	{
		if(Application.isEditor)
		return;
	}
}
