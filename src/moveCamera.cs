/*
 * Glides the camera between preset zooming_position transforms and routes upgrade-menu choices.
 * OnEnable snaps to index 0 and caches the rotating script on the weapon-tagged object.
 * new_target_is sets the goal. Indices 1 to 3 stop the weapon rotating and message the zoom,
 * stabilizer or Clip_size object. Any other index re-enables the upgrade buttons, sends
 * back_from_all to the first section flagged in inventory and resumes rotation.
 */
using UnityEngine;

public class moveCamera : MonoBehaviour {
	public Transform[] zooming_position;
	public float speed = 1.5f;
	private bool start_move;
	private ScopeNew scopeNewPos;
	private rotating rotating_script;
	Transform target;
	void OnEnable () {
		transform.position = zooming_position [0].position;
		rotating_script = GameObject.FindGameObjectWithTag ("weapon").GetComponent<rotating> ();
	}

	void Update () {
		if (start_move) {
			// Lerp covers a fixed fraction of the remaining distance each frame, for example 1.5 ×
			// 1/60 = 2.5% at 60 fps. The camera eases in without ever exactly arriving, and
			// start_move is never cleared.
			transform.position = Vector3.Lerp (transform.position, target.position, speed * Time.deltaTime);
		}
	}
	public void new_target_is(int target_no)
	{

		target = zooming_position [target_no];
		start_move = true;
		if (target_no == 1) {
			rotating_script.isrotating = false;
			GameObject.Find ("zoom").SendMessage ("zoom_pressed");
		} else if (target_no == 2) {
			
			rotating_script.isrotating = false;
			GameObject.Find("stabilizer").SendMessage("stab_pressed");
		} else if (target_no == 3) {
			rotating_script.isrotating = false;
			GameObject.Find("Clip_size").SendMessage("clip_pressed");
		} else {
			GameObject.FindGameObjectWithTag ("upgrade_gun").GetComponent<buttons_on_off> ().all_active_btns ();
			if (inventory.is_zoom) {
				GameObject.Find("zoom").SendMessage("back_from_all");
			} else if (inventory.is_stab) {
				GameObject.Find("stabilizer").SendMessage("back_from_all");
			}else if(inventory.is_clip){
				GameObject.Find("Clip_size").SendMessage("back_from_all");
			}
			rotating_script.isrotating = true;
		}
	}
}
