using UnityEngine;

/// <summary>
/// On projectiles: show_explosion leaves an explosion where the projectile is, and Active ends
/// the spent projectile.
/// </summary>
public class projectile_fx : MonoBehaviour {
	public GameObject explosion;

	public void show_explosion () {
		Instantiate (explosion, transform.position, Quaternion.identity);
	}

	public void Active () {
		Destroy (gameObject);
	}
}
