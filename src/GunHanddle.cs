using UnityEngine;

/// <summary>
/// Shows one of the player's guns.
/// </summary>
public class GunHanddle : MonoBehaviour {
	public GameObject[] guns;
	public int current_gun;

	public void SwitchGun (int gun_no) {
		current_gun = gun_no;
		for (int i = 0; i < guns.Length; i++) {
			if (guns [i] != null) {
				guns [i].SetActive (i == gun_no);
			}
		}
	}
}
