/*
 * Aims an enemy weapon at the player and, once the player is within min_distance, fires
 * enemy_bullet_mover projectiles at points near the player's position recorded at Start. A weapon
 * with has_rocket switches between bullet mode at fire_rate and rocket mode at one shot per 3
 * seconds; the mode is drawn at random in Start and redrawn by can_fire_change after 50 bullets or
 * after each rocket. Nothing happens outside GameMode.Play.
 */
using UnityEngine;
#pragma warning disable 0618

public class enemy_weapon_controller : MonoBehaviour {

    private Transform player;
    private Vector3 player_pos;
    private int counter;
    private bool can_fire;
    private float next_fire_time;
    /// <summary>
    /// Minimum gap in seconds between shots; rocket mode replaces it with 3 and bullet mode
    /// restores it from simple_fire_rate.
    /// </summary>
    public float fire_rate = 0.04f;

    public float min_distance;
    private float simple_fire_rate;
    private float rocket_fire_rate;

    public GameObject bullet_prefab;
    public Transform bullet_pos;
    private bool fire_rocket_on;
    private int number_of_fire;

    public bool has_rocket;
    public GameObject rocket_prefab;

    private InGameGUI gui_script;

    private int bullet_counter;

	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        player_pos = player.position;
        if (has_rocket) { 
            //set the values 
            simple_fire_rate = fire_rate;
            rocket_fire_rate = 3f;

            // Random.Range(0, 2) with ints returns 0 or 1, so both modes are equally likely.
            switch (Random.Range(0, 2)) { 
                case 0:
                    fire_rocket_on = false;
                    fire_rate = simple_fire_rate;
                    break;
                case 1:
                    fire_rocket_on = true;
                    fire_rate = rocket_fire_rate;
                    break;
            }//final switch
        }
        gui_script =  GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();

    }//start 
	
	// Update is called once per frame
	void Update () {

        if (gui_script.Mode != GameMode.Play) { 
            //dont do anything
            return;
        }

        //rotate toward the player 
        transform.LookAt(player_pos);
        // Distance is checked every 5th frame; once can_fire is set it is never cleared, so firing
        // continues even if the player leaves the range.
        if (can_fire == false) { 
            counter = counter + 1;
            if (counter >= 5) { 
                counter = 0;
                // Distance is measured from the root of this object's hierarchy, not from the
                // weapon itself.
                float distance = Vector3.Distance(player.transform.position, transform.root.gameObject.transform.position);
                if (distance < min_distance) {
                    //can fire 
                    can_fire = true;
                }
            }
        }
        else { 
            //can fire do the shoot no
            shoot();
        }

	}//update 

    public void shoot() { 

        if (has_rocket == true) { 
            if (fire_rocket_on == false) { 
                
                // A shot fires only when more than fire_rate seconds have passed since the last
                // one; with 0.04 and a shot at 10.00, the next waits for the first frame after
                // 10.04.
                if (Time.time > next_fire_time + fire_rate) { 

                    next_fire_time = Time.time;
                    var bullet_obj = Instantiate(bullet_prefab, bullet_pos.position, Quaternion.identity);
                    enemy_bullet_mover mover_script = bullet_obj.GetComponent<enemy_bullet_mover>();

                    // int Random.Range(0, 4) gives 0 to 3, so shots land up to 3 units toward
                    // positive x and above the player, never below.
                    mover_script.target = new Vector3(player_pos.x + Random.Range(0, 4), player_pos.y + Random.Range(0, 4), player_pos.z);
                    number_of_fire = number_of_fire + 1;
                    can_fire_change(50);
                    bullet_counter = bullet_counter + 1;

                    // Only this weapon's first bullet asks the camera for the heavy-fire cue;
                    // DontRequireReceiver avoids an error when nothing handles it.
                    if (bullet_counter == 1) { 
                        //under heavy fire 
                        Camera.main.SendMessage("play_under_heavy_fire",SendMessageOptions.DontRequireReceiver);
                    }
                }

            }
            else { 
                //fire rocket 
                if (Time.time > next_fire_time + fire_rate) { 

                    next_fire_time = Time.time;
                    var bullet_obj = Instantiate(rocket_prefab, bullet_pos.position, Quaternion.identity);
                    enemy_bullet_mover mover_script = bullet_obj.GetComponent<enemy_bullet_mover>();
                    mover_script.target = new Vector3(player_pos.x + Random.Range(0, 4), player_pos.y + Random.Range(0, 4), player_pos.z);
                    // Rockets are turned to face their target, unlike bullets.
                    bullet_obj.transform.LookAt(mover_script.target);

                    number_of_fire = number_of_fire + 1;
                    can_fire_change(1);


                }
            }
        }
        else {

            if (Time.time > next_fire_time + fire_rate) {

                next_fire_time = Time.time;
                var bullet_obj = Instantiate(bullet_prefab, bullet_pos.position, Quaternion.identity);
                enemy_bullet_mover mover_script = bullet_obj.GetComponent<enemy_bullet_mover>();

                mover_script.target = new Vector3(player_pos.x + Random.Range(0, 4), player_pos.y + Random.Range(0, 4), player_pos.z);

            }
        }

    }//Shoot

    public void start_firing() {
        can_fire = true;
    }

    /// <summary>
    /// Once number_of_fire reaches max, the count resets and the mode is redrawn; the same mode may
    /// come up again.
    /// </summary>
    public void can_fire_change( int max ) { 
        if (number_of_fire>= max) {
            number_of_fire = 0;
            switch (Random.Range(0, 2)) {
                case 0:
                    fire_rocket_on = false;
                    fire_rate = simple_fire_rate;
                    break;
                case 1:
                    fire_rocket_on = true;
                    fire_rate = rocket_fire_rate;
                    break;
            }//final switch
        }
    }//change_value



}//final class 
