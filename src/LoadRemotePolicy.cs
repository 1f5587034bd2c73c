/*
 * Downloads two pipe-separated name=value configurations with WWW and spreads the values to other
 * components. The object persists across scene loads. Start requests LinkServer; three seconds
 * later delayEndDownload requests LinkServerForEnd once. The first reply sets caseToUse, loadTime
 * and showTime (read by Loading), the privacy and policy flags, and passes link values to
 * LoadXmlImage and LoadAdsInApp on the LoadAdsApp object. The second reply passes further link
 * values to the same two components. Every field is read by fixed position, and the value is the
 * part after its '='.
 */
using UnityEngine;
using System.Collections;

public class LoadRemotePolicy : MonoBehaviour 
{
	public enum PolicyControl
	{
		Off=0,// để trống hoặc set lỗi thì mặc định off
		On=1,
	}
	public PolicyControl PolicyShow=PolicyControl.On;
	public string LinkServer;
	
	public string LinkServerForEnd;
	private string StringData;
	
	public enum ParentsControl
	{
		Off = 0,// để trống hoặc set lỗi thì mặc định off
		On = 1,
	}
	public ParentsControl BtPrivacyShow;
	

	/// <summary>
	/// Defaults kept when a request fails; a parsed reply overwrites them.
	/// </summary>
	public int loadTime=5;
	public int showTime=2;
	public int caseToUse=2;

	
	private bool CountTime;	
	private void Awake()
	{
		// Kept across scene loads so later scenes can still read the parsed values.
		DontDestroyOnLoad(gameObject);
	}
	// Use this for initialization
	void Start () 
	{
		RequestFromServer();		
		// Set to repeat, but the first call cancels every invoke, so the second request is made
		// once.
		InvokeRepeating("delayEndDownload" , 3, 3);
	}   
    void delayEndDownload()
    {
        CancelInvoke();
        RequestFromServer2();
        Debug.Log("DOWNLOAD END");
    }

	public void RequestFromServer2()
	{
		WWW www = new WWW(LinkServerForEnd);
		StartCoroutine(WaitForRequestData2(www));
	}
	
	IEnumerator WaitForRequestData2(WWW www)
	{
		// Waits until the download finishes; any error leaves all fields unchanged.
		yield return www;
        if (www.error == null){
			StringData = www.text;
            ParseDataServerEnd(StringData);
		}
	}
	private void ParseDataServerEnd(string data)
	{
		string[] fields;
		// Example format: "a=1|b=2" splits into "a=1" and "b=2", and element [1] after splitting
		// on '=' gives "1"; a value containing '=' keeps only the part before it.
		fields = data.Split( new string[]{"|"} , System.StringSplitOptions.None );
		
		string[] ImgPromotionLink;
		// Positions in this reply: 0 ad image link, 1 full ads link, 2 promotion image link, 3 ads
		// app value, as named.
		ImgPromotionLink = fields[2].Split( new string[]{"="} , System.StringSplitOptions.None );
		
		string[] ImgAdsApp;
		ImgAdsApp = fields[3].Split( new string[]{"="} , System.StringSplitOptions.None );
        // Requires the LoadAdsApp object with both components in the scene when the reply arrives.
        GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().ParseDataServerEnd(ImgAdsApp[1], ImgPromotionLink[1]);

        string[] AdsImageLink;
        AdsImageLink = fields[0].Split(new string[] { "=" }, System.StringSplitOptions.None);
		
		string[] FullAdsLink;
		FullAdsLink = fields[1].Split( new string[]{"="} , System.StringSplitOptions.None );
			
        GameObject.Find("LoadAdsApp").GetComponent<LoadAdsInApp>().ParseDataServerEnd(AdsImageLink[1],FullAdsLink[1]);	
		
	}
	public void RequestFromServer()
	{
		
		WWW www = new WWW(LinkServer);
		StartCoroutine(WaitForRequestData(www));
		
	}
	
	IEnumerator WaitForRequestData(WWW www)
	{
		yield return www;
		if(www.error == null)
		{
			StringData = www.text;
			ParseDataServer(StringData);

		}
	}	
	
	private void ParseDataServer(string data)
	{
		string[] fields;
		fields = data.Split( new string[]{"|"} , System.StringSplitOptions.None );
		
		string[] BtPrivacy;
		// Positions in this reply: 0 privacy, 1 policy, 2 case, 3 load time, 4 show time, 5 ad
		// image, 6 full ads, 7 promotion image, 8 ads app.
		BtPrivacy = fields[0].Split( new string[]{"="} , System.StringSplitOptions.None );
	
		
		string[] Policy;
		Policy = fields[1].Split( new string[]{"="} , System.StringSplitOptions.None );
		
        // Exact, case-sensitive match; any other value turns the flag Off.
        string check="on";
			string[] LoadTime;
			LoadTime = fields[3].Split( new string[]{"="} , System.StringSplitOptions.None );
		
			string[] ShowTime;
			ShowTime = fields[4].Split( new string[]{"="} , System.StringSplitOptions.None );
			
			string[] CaseToUse;
			CaseToUse = fields[2].Split( new string[]{"="} , System.StringSplitOptions.None );
		// int.Parse throws on a non-number, which abandons the rest of the parse, so the links and
		// both flags keep their old values.
		caseToUse=int.Parse(CaseToUse[1]);
		loadTime=int.Parse(LoadTime[1]);
		showTime=int.Parse(ShowTime[1]);
        		
		
			string[] ImgPromotionLink;
			ImgPromotionLink = fields[7].Split( new string[]{"="} , System.StringSplitOptions.None );
			
			string[] ImgAdsApp;
			ImgAdsApp = fields[8].Split( new string[]{"="} , System.StringSplitOptions.None );
            GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().ParseDataServer(ImgAdsApp[1], ImgPromotionLink[1]);
		
			string[] FullAdsLink;
			FullAdsLink = fields[6].Split( new string[]{"="} , System.StringSplitOptions.None );
			
			
			string[] AdsImageLink;
			AdsImageLink = fields[5].Split( new string[]{"="} , System.StringSplitOptions.None );
			
            GameObject.Find("LoadAdsApp").GetComponent<LoadAdsInApp>().ParseDataServer(AdsImageLink[1] , FullAdsLink[1]);
		
		
		
		
		if (BtPrivacy[1].Equals(check))
		{
			BtPrivacyShow = ParentsControl.On;
		}
		else
		{
			BtPrivacyShow = ParentsControl.Off;
		}
		
		if (Policy[1].Equals(check))
		{
			PolicyShow = PolicyControl.On;			
		}
		else
		{
			PolicyShow = PolicyControl.Off;			
		}	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
