using UnityEngine;

/// <summary>
/// On the "weapon_controller" object; play_anim is true while a weapon intro animation runs.
/// </summary>
public class WeaponController : MonoBehaviour {
	public bool play_anim;
}
