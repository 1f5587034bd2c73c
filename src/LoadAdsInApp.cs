using UnityEngine;

/// <summary>
/// On "LoadAdsApp": keeps the ads image and full ads links of each server reply.
/// </summary>
public class LoadAdsInApp : MonoBehaviour {
	public string AdsImageLink;
	public string FullAdsLink;
	public string AdsImageLinkEnd;
	public string FullAdsLinkEnd;

	public void ParseDataServer(string adsImage, string fullAds)
	{
		AdsImageLink = adsImage;
		FullAdsLink = fullAds;
	}

	public void ParseDataServerEnd(string adsImage, string fullAds)
	{
		AdsImageLinkEnd = adsImage;
		FullAdsLinkEnd = fullAds;
	}
}
