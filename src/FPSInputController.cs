using UnityEngine;

/// <summary>
/// The player's fire input.
/// </summary>
public class FPSInputController : MonoBehaviour {
	public void shoot_pressed () {
	}
}
