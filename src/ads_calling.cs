using UnityEngine;

/// <summary>
/// On the "ads_obj" object: shows ads and sells the coin packs and the ad removal.
/// </summary>
public class ads_calling : MonoBehaviour {
	public static bool ads_removed;
}
