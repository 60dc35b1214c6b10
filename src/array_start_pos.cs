/*
 * Stores the inspector-set setup of one level: enemy spawn points, player start, gun type, score
 * and time goals and rotation limits. Other scripts find it by the "env" tag to read
 * array_enemy_pos and should_not_fog.
 */
using UnityEngine;



public class array_start_pos : MonoBehaviour {

    public Transform[] array_enemy_pos;
    public int[] level_elements;
    public Transform player_start_pos;

    public bool should_not_fog;

    public enum gun_type { 
        assult , 
        sniper
    };

    public gun_type gun_type_selected;
    public int require_score;
    public int more_than_rings;
    public int total_bullets;
    public int save_bullets;
    public float total_time;
    public float star_time;
    public int number_of_rounds;
    public int more_than_value;
    public GameObject dummy_player;
    public Transform dummy_position;
    public bool is_wind;

    public Vector3 rot_x_limits = new Vector3(-360.0f, 360.0f, 0);

    public Vector3 AI_rot_values_x = new Vector3(-360.0f, 360.0f, 0);
    public Vector3 AI_rot_values_y = new Vector3(-360.0f, 360.0f, 0);

    void Awake() {
        // First-person mode overrides the inspector time limit with 15 and turns wind on; any
        // other mode instead spawns dummy_player at dummy_position.
        if (game_data.Instance.get_gameMode() == GAMEMODES.IST_PERSON){
            total_time = 15f;   //15 time for all gun 
            is_wind = true;
        }
        else {
            //other levels 
            //generate the player object here 
            Instantiate(this.dummy_player, dummy_position.position, dummy_position.rotation);

        }
    }//awake

}//final class
