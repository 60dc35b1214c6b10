using UnityEngine;

/// <summary>
/// The golden bullet's camera: detached at the hit, it backs away from the board and is removed
/// after back_time seconds.
/// </summary>
public class bullet_cam_back : MonoBehaviour {
	public float speed = 10f;
	public float back_time = 1f;
	bool backing;

	public void start_backing (GameObject bullet) {
		backing = true;
		Destroy (gameObject, back_time);
	}

	void Update () {
		if (backing) {
			transform.position -= transform.forward * speed * Time.deltaTime;
		}
	}
}
