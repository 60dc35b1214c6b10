/*
 * Flies toward the enemy handed to get_enemy_obj at 25 units per second while spinning 100 degrees
 * per second about x. It destroys itself on arrival, or as soon as no enemy is set.
 */
using UnityEngine;

public class hint_mover : MonoBehaviour {
	GameObject enemy_player;
	float speed=25f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (enemy_player == null) 
		{
			Destroy (gameObject);
			return;
		}
		transform.position = Vector3.MoveTowards (transform.position, enemy_player.transform.position, speed*Time.deltaTime);
		transform.Rotate (100 * Time.deltaTime, 0, 0);
		if (transform.position == enemy_player.transform.position)
		{
			Destroy (gameObject);
		}
	}

	public void get_enemy_obj(GameObject enemy_to_reach)
	{
		enemy_player = enemy_to_reach;
	}
}
