using UnityEngine;
using System.Collections;

/// <summary>
/// On "LoadAdsApp": keeps the promoted app's store id and loads its image from each server reply,
/// for XmlImage (isFirst for the first reply, otherwise the end reply).
/// </summary>
public class LoadXmlImage : MonoBehaviour {
	public string GooglePlayId;
	public Sprite mySprite;
	public string GooglePlayIdEnd;
	public Sprite mySpriteEnd;

	public void ParseDataServer(string adsApp, string promotionImage)
	{
		GooglePlayId = adsApp;
		StartCoroutine(LoadImage(new WWW(promotionImage), false));
	}

	public void ParseDataServerEnd(string adsApp, string promotionImage)
	{
		GooglePlayIdEnd = adsApp;
		StartCoroutine(LoadImage(new WWW(promotionImage), true));
	}

	IEnumerator LoadImage(WWW www, bool isEnd)
	{
		yield return www;
		if (www.error == null)
		{
			Texture2D texture = www.texture;
			Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			if (isEnd)
			{
				mySpriteEnd = sprite;
			}
			else
			{
				mySprite = sprite;
			}
		}
	}
}
