using UnityEngine;

/// <summary>
/// The weapon number of a weapon card.
/// </summary>
public class guns : MonoBehaviour {
	public int this_weapon_no;
}
