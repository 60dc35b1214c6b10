using UnityEngine;

/// <summary>
/// The player's controller; turned off while a scripted shot aims.
/// </summary>
public class FPSController : MonoBehaviour {
}
