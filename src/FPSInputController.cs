using UnityEngine;

/// <summary>
/// The player's fire input. A press fires once while play runs, firing is permitted, no golden
/// bullet flies and no weapon intro animation plays. The shot is a ray from the main camera: a
/// board is scored by its ring and the score flies there as the golden bullet, a soldier is
/// damaged, and every shot costs a bullet.
/// </summary>
public class FPSInputController : MonoBehaviour {
	public GameObject golden_bullet;
	public time_controller time_script;
	InGameGUI gui_script;
	WeaponController weapon_controller;
	int press_frame = -1;
	bool held;

	void Start () {
		// Static, so a flight cut short by a scene load would otherwise carry into this scene.
		golden_effect_controller.is_golden_bullet = false;
		gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
		weapon_controller = GameObject.FindGameObjectWithTag ("weapon_controller").GetComponent<WeaponController> ();
	}

	void Update () {
		// The round clock holds while a golden bullet flies.
		time_script.shoot_pressed (golden_effect_controller.is_golden_bullet);
	}

	void LateUpdate () {
		// Called again on this frame means the button is held (continous_clicked calls every
		// frame), so the press has already fired.
		held = press_frame == Time.frameCount;
	}

	public void shoot_pressed () {
		bool same_press = held;
		press_frame = Time.frameCount;
		if (same_press || gui_script.Mode != GameMode.Play || !gui_script.can_fire
			|| golden_effect_controller.is_golden_bullet || weapon_controller.play_anim) {
			return;
		}
		RaycastHit hit;
		Transform cam = Camera.main.transform;
		if (Physics.Raycast (cam.position, cam.forward, out hit)) {
			GameObject target = hit.collider.gameObject;
			if (target.CompareTag ("shooting_target")) {
				GameObject bullet = Instantiate (golden_bullet, cam.position, cam.rotation);
				golden_effect_controller flight = bullet.GetComponent<golden_effect_controller> ();
				flight.set_final_target (hit.point);
				flight.set_final_gb (target);
				flight.set_final_score (target.GetComponent<target_controller> ().bullet_hit_at (hit.point));
				flight.start_moving ();
			} else if (target.CompareTag ("enemy_soldier")) {
				target.SendMessage ("damage_is", bullet_manager.Instance.bullet_damage_capacity);
			}
		}
		gui_script.bullet_shooted ();
		// In the single-player mode a shot that scores no ring is judged at once by the level's
		// rule; a scored one is judged when its golden bullet lands.
		if (gui_script.gameMode != (int)gameMode.battle && !golden_effect_controller.is_golden_bullet) {
			gui_script.check_game_condition ();
		}
		// A battle turn ends with its scored shot: the player's clock and fire button (shown again
		// by guided_golden_shot_AI for the opponent's shot) stay hidden until the player's next turn.
		if (gui_script.gameMode == (int)gameMode.battle && golden_effect_controller.is_golden_bullet) {
			GameObject.FindGameObjectWithTag ("AI_Manager").GetComponent<guided_golden_shot_AI> ().disable_all ();
		}
	}
}
