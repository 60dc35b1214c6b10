/*
 * Flies the bullet straight to target at 200 units per second and deals 2 damage to an
 * Enemy-tagged collider it enters. It removes itself on arrival, on a hit or after two seconds.
 */
using UnityEngine;

public class player_bullet_mover : MonoBehaviour {
	[HideInInspector]
	public Vector3 target;

	void Start()
	{
		// A target left at Vector3.zero counts as unset and destroys the bullet at once.
		if (target == Vector3.zero) {
			Destroy(gameObject);
		}
		Destroy(gameObject,2f);
	}
	// Update is called once per frame
	void Update () 
	{
		if (transform.position == target)
			Destroy(gameObject);

		transform.position = Vector3.MoveTowards(transform.position, target, (200.0f * Time.deltaTime));
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Enemy")){
			other.SendMessage ("damage", 2);
			Destroy(gameObject);
		}
	}
}
