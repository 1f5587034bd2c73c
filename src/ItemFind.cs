using UnityEngine;

/// <summary>
/// A shape of the matching game; TweenTarget marks it found when its item lands on it.
/// </summary>
public class ItemFind : MonoBehaviour {
	public bool IsFind;

	public void Finish()
	{
		IsFind = true;
	}
}
