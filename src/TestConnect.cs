using UnityEngine;
using System.Collections;

/// <summary>
/// On "LoadAdsApp": Connected tells whether the last request to LinkServer succeeded; it is asked at
/// start and again every few seconds.
/// </summary>
public class TestConnect : MonoBehaviour {
	public string LinkServer;
	public bool Connected;

	// Use this for initialization
	void Start () {
		InvokeRepeating("CheckConnect", 0, 5);
	}

	void CheckConnect()
	{
		WWW www = new WWW(LinkServer);
		StartCoroutine(WaitForConnect(www));
	}

	IEnumerator WaitForConnect(WWW www)
	{
		yield return www;
		Connected = www.error == null;
	}

	/// <summary>
	/// Whether the device has a network at all.
	/// </summary>
	public bool InternetConnect()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
