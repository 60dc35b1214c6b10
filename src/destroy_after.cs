/*
 * Destroys its game object destroy_time seconds after Start runs.
 */
using UnityEngine;

public class destroy_after : MonoBehaviour {
	public int destroy_time=2;
	void Start () {
		Destroy(gameObject,destroy_time);
	}
}
