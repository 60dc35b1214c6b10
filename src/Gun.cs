using UnityEngine;

/// <summary>
/// The scope: Zooming while the scope is up, IndexZoom 0-3 the zoom step. On the Player, which
/// receives zoom_pressed.
/// </summary>
public class Gun : MonoBehaviour {
	public static bool Zooming;
	public static int IndexZoom;
	public float normal_fov = 60f;

	void Awake () {
		Zooming = false;
	}

	/// <summary>
	/// Toggles the scope. Zoomed, the view narrows with the step: 60 degrees gives 30 at step 0
	/// and 12 at step 3; MouseLook turns slower as it narrows.
	/// </summary>
	public void zoom_pressed () {
		Zooming = !Zooming;
		Camera.main.fieldOfView = Zooming ? normal_fov / (2 + IndexZoom) : normal_fov;
	}
}
