/*
 * Runs an air strike: on spawn it places itself behind the tagged Player, faces it, plays a
 * support sound and, after 1.5 seconds, flies toward a point beyond the player. The first moving
 * frame starts a coroutine that kills every "enemy_soldier" one after another and then deals 1000
 * damage to every "Enemy". The object destroys itself 8 seconds after Start whether or not a
 * player was found.
 */
using UnityEngine;
using System.Collections;

public class air_strike_movement : MonoBehaviour {

    private Transform player_trans;
    private Vector3 start_pos, final_pos;
    private bool can_move, call_destruction;

	// Use this for initialization
	void Start () {

        if(GameObject.FindGameObjectWithTag("Player"))
        {
            player_trans = GameObject.FindGameObjectWithTag("Player").transform;
            // Start lies 50 units back and the end 150 units ahead along the same line, so the
            // flight path passes over the player.
            start_pos = player_trans.position - base.transform.InverseTransformDirection(Vector3.forward) * 50.0f;
            final_pos = player_trans.position + base.transform.InverseTransformDirection(Vector3.forward) * 150.0f;
            transform.position = start_pos;
            transform.LookAt(player_trans.position);
            if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
            {
                GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_request_air_support");
            }
            // can_move stays false until this fires, so Update does nothing for the first 1.5
            // seconds.
            this.Invoke("make_runable", 1.5f);
            Destroy(this.gameObject, 8);
        }
        else
        {
            Debug.Log("Player not found");
            Destroy(this.gameObject, 8);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (!can_move)
            return;       
	        if (player_trans != null)
            {
                // At 120 units per second the 200-unit path takes about 1.7 seconds.
                transform.position = Vector3.MoveTowards(transform.position, final_pos, 120 * Time.deltaTime);
                // The flag makes the enemy sweep start only once, even though Update keeps
                // running.
                if(!call_destruction)
                {
                    call_destruction = true;
                    StartCoroutine(destroy_all_enemies());
                }
            }
		
	}

    public void make_runable()
    {
        can_move = true;
    }

    public IEnumerator destroy_all_enemies()
    {
        GameObject[] enemy_soldiers = GameObject.FindGameObjectsWithTag("enemy_soldier");

        if(enemy_soldiers.Length>0)
        {
            foreach (GameObject enemy_obj in enemy_soldiers)
            {
                if (enemy_obj != null)
                {
                    enemy_obj.SendMessage("die_with_air_strike");
                }
                // A 0.1-second pause per soldier spreads the deaths out; with 10 soldiers the
                // infantry damage lands about a second after the sweep begins. The pause happens
                // even when that entry was already destroyed.
                yield return new WaitForSeconds(0.1f);
            }
        }

        // Searched only after the soldier loop finishes, so Enemy objects spawned during the sweep
        // are also hit.
        GameObject[] enemy_infantry = GameObject.FindGameObjectsWithTag("Enemy");

        if(enemy_infantry.Length>0)
        {
            foreach(GameObject enemy in enemy_infantry)
            {
                enemy.SendMessage("damage", 1000);
            }
        }     
    }	
}
