using UnityEngine;

/// <summary>
/// Holds the destination points. enemy_controller picks an index into this array at random.
/// </summary>
public class dest_positions : MonoBehaviour {

    public Transform[] dest_pos;


	// Use this for initialization
	void Start () {
	}
}
