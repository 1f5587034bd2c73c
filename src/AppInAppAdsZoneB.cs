using UnityEngine;

/// <summary>
/// In-app ads zone that FullScreen's appads field names; nothing of it is called.
/// </summary>
public class AppInAppAdsZoneB : MonoBehaviour {
}
