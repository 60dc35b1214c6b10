using UnityEngine;

/// <summary>
/// Marks the in-game GUI object that the in-game store belongs to.
/// </summary>
public class store : MonoBehaviour {
	// Sent by purchase_succeeded.set_coins_value in the game scene after bought coins.
	public void coins_increased() {
		show_values.show_all_coins ();
	}
}
