using UnityEngine;

/// <summary>
/// Matching screen: the shapes are counted at start, and the level ends once, when FindItem has been
/// called for the last of them.
/// </summary>
public class ControlScreen : MonoBehaviour {
	public Control1 control;
	private int numItem;
	private int numFind;

	void Start () {
		numItem = FindObjectsOfType(typeof(ItemFind)).Length;
	}

	public void FindItem()
	{
		numFind++;
		if (numFind == numItem)
		{
			control.SuccessScreen();
		}
	}
}
