using UnityEngine;

public class disbale_parent : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Detaching at Start keeps this object's world position and lets it outlive the parent it
		// was spawned under.
		transform.parent =null;
	}

}
