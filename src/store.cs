using UnityEngine;

/// <summary>
/// Marks the in-game GUI object that the in-game store belongs to.
/// </summary>
public class store : MonoBehaviour {
}
