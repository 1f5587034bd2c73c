using UnityEngine;

/// <summary>
/// Matching screen: once every ItemFind in the scene is found, the level ends.
/// </summary>
public class ControlScreen : MonoBehaviour {
	public Control1 control;

	public void FindItem()
	{
		foreach (ItemFind item in FindObjectsOfType(typeof(ItemFind)))
		{
			if (!item.IsFind)
			{
				return;
			}
		}
		control.SuccessScreen();
	}
}
