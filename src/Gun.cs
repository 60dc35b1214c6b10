using UnityEngine;

/// <summary>
/// The scope: Zooming while the scope is up, IndexZoom 0-3 the zoom step.
/// </summary>
public class Gun : MonoBehaviour {
	public static bool Zooming;
	public static int IndexZoom;
}
