using UnityEngine;

/// <summary>
/// Terms of use popup ("TermOfUse1", "TermOfUse2"); the back key closes it through FullScreen.
/// </summary>
public class TermOfUse : MonoBehaviour {

	public void ClosePopup()
	{
		gameObject.SetActive(false);
	}
}
