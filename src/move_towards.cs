/*
 * Walks the object along the child transforms of the start_pos-tagged object, in hierarchy order,
 * turning to face each waypoint. Movement stops after the last waypoint. Any trigger contact sends
 * fade_In to the player_switcher-tagged object.
 */
using UnityEngine;

public class move_towards : MonoBehaviour {

	bool is_normal_moving;
	Transform pos_1;
	Transform[] target_pos;
	float speed = 2f;
	/// <summary>
	/// Starts at 1 because GetComponentsInChildren also returns the container's own Transform at
	/// index 0.
	/// </summary>
	int position_counter = 1;
	void Awake () {
		get_trans_container ();
		get_target ();
	}
	void Update () {
		if (is_normal_moving) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, pos_1.position, step);
			transform.LookAt (pos_1.transform.position);
			
			float distance = Vector3.Distance (transform.position, pos_1.position);
			// Within 0.2 units the next waypoint is taken; past the last one get_target turns
			// movement off.
			if (distance <= 0.2f) {
				get_target ();
			}
		}
	}
	public void get_target(){
		if (target_pos == null || position_counter >= target_pos.Length) {
			is_normal_moving = false;
		}
		else
		{
			
			pos_1 = target_pos[position_counter];
			position_counter++;
			is_normal_moving = true;
		}
	}
	public void get_trans_container(){
		if (GameObject.FindGameObjectWithTag ("start_pos") != null) {
			target_pos = GameObject.FindGameObjectWithTag ("start_pos").GetComponentsInChildren<Transform> ();
		} else {
			Debug.Log ("heli_wandering_pos Container Could not found");
		}
	}
	void OnTriggerEnter(Collider coll)
	{

		GameObject.FindGameObjectWithTag("player_switcher").SendMessage("fade_In");
	}
}
