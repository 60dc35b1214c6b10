using UnityEngine;

public class look_at_player : MonoBehaviour {
	/// <summary>
	/// Found once by the "Player" tag at Start, so such an object must already exist when this
	/// starts.
	/// </summary>
	Transform player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform ;
	}
	
	// Update is called once per frame
	void Update () {

		Quaternion rot = Quaternion.LookRotation (player.position - transform.position);
		// Turns 10% of the remaining angle each frame and eases towards the player without ever
		// snapping.
		transform.rotation = Quaternion.Slerp (transform.rotation, rot, 0.1f);

	}
}
