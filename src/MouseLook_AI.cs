using UnityEngine;

/// <summary>
/// Aims the view as the opponent on the opponent's turn in a battle.
/// </summary>
public class MouseLook_AI : MonoBehaviour {
	public static bool is_over;
}
