using System.Collections;
using UnityEngine;

/// <summary>
/// Aims the view as the opponent on the opponent's turn in a battle; enabled only for that turn.
/// It turns the player toward a point near the center of a board, inside the level's
/// AI_rot_values_x (yaw min, max) and AI_rot_values_y (pitch min, max), and hands the shot to
/// guided_golden_shot_AI. The point is off the center by up to aim_error of the outer ring, so
/// the ring it scores follows from where it aims.
/// </summary>
public class MouseLook_AI : MonoBehaviour {
	/// <summary>
	/// Set when the player leaves the battle; no shot follows after it.
	/// </summary>
	public static bool is_over;
	public float aim_error = 0.8f;
	public float think_time = 1f;
	public float turn_time = 1f;

	void Awake () {
		is_over = false;
	}

	void OnEnable () {
		StartCoroutine (take_the_turn ());
	}

	IEnumerator take_the_turn () {
		yield return new WaitForSeconds (think_time);
		GameObject board = board_to_shoot ();
		if (is_over || board == null) {
			yield break;
		}
		cal_board_score rings = board.GetComponent<cal_board_score> ();
		float outer_ring = rings.distances.Length > 0 ? rings.distances [rings.distances.Length - 1] : 0f;
		Vector2 offset = Random.insideUnitCircle * outer_ring * aim_error;
		Vector3 aim = rings.center_trans.position + board.transform.right * offset.x + board.transform.up * offset.y;
		Vector3 angles = Quaternion.LookRotation (aim - Camera.main.transform.position).eulerAngles;

		array_start_pos env_meta_script = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ();
		Vector3 yaw_limits = env_meta_script.AI_rot_values_x;
		Vector3 pitch_limits = env_meta_script.AI_rot_values_y;
		float yaw = Mathf.Clamp (Mathf.DeltaAngle (0f, angles.y), Mathf.Min (yaw_limits.x, yaw_limits.y), Mathf.Max (yaw_limits.x, yaw_limits.y));
		float pitch = Mathf.Clamp (Mathf.DeltaAngle (0f, angles.x), Mathf.Min (pitch_limits.x, pitch_limits.y), Mathf.Max (pitch_limits.x, pitch_limits.y));

		Quaternion from = transform.rotation;
		Quaternion to = Quaternion.Euler (pitch, yaw, 0f);
		for (float t = 0f; t < 1f; t += Time.deltaTime / turn_time) {
			transform.rotation = Quaternion.Slerp (from, to, t);
			yield return null;
		}
		transform.rotation = to;
		if (is_over) {
			yield break;
		}
		GameObject.FindGameObjectWithTag ("AI_Manager").GetComponent<guided_golden_shot_AI> ().play_golden_shot (board);
	}

	/// <summary>
	/// The board closest in angle to where the player looks.
	/// </summary>
	GameObject board_to_shoot () {
		GameObject best = null;
		float min_angle = 360f;
		foreach (GameObject board in GameObject.FindGameObjectsWithTag ("shooting_target")) {
			float angle = Vector3.Angle (board.transform.position - transform.position, transform.forward);
			if (board.GetComponent<cal_board_score> () != null && angle < min_angle) {
				min_angle = angle;
				best = board;
			}
		}
		return best;
	}
}
