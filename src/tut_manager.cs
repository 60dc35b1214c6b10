/*
 * custom_start is not a Unity message, so it runs only when called. It finds the main camera and,
 * on levels 3 and below, sends one hint from the camera toward each enemy_soldier; stop_help hides
 * this object.
 */
using UnityEngine;

public class tut_manager : MonoBehaviour {
	bool should_show_help;
	GameObject main_camera_obj;
	public Texture2D circle_tex;
	public Rect circle_texR;

	public GameObject enemy_hint_obj;
	// Use this for initialization

	public void custom_start () {
		if (Camera.main != null) {
			main_camera_obj = Camera.main.gameObject;
		} else {
			main_camera_obj = GameObject.FindGameObjectWithTag ("MainCamera");
		}

		if (GameManager.level_no <= 3) {
			send_hint_effect ();
		}
	}

	public void stop_help()
	{
		should_show_help = false;
		gameObject.SetActive (false);
	}

	public void send_hint_effect()
	{
		GameObject[] enemies;
		enemies = GameObject.FindGameObjectsWithTag ("enemy_soldier");
		foreach (GameObject enemy in enemies) {
			if (enemy != null) {
				GameObject new_obj = Instantiate (enemy_hint_obj, main_camera_obj.transform.position, Quaternion.identity);
				// SendMessage runs get_enemy_obj immediately, so the hint has its target before
				// its first Update, which would otherwise destroy it.
				new_obj.SendMessage ("get_enemy_obj", enemy);
			}
		}		
	}
}
