/*
 * Declares mission start transforms and two private fields; it has no methods.
 */
using UnityEngine;

public class player_start : MonoBehaviour {
	public Transform[] mission_start_transform;
	int level_no;
	array_start_pos start_positions_script;

}
