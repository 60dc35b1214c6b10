using UnityEngine;

/// <summary>
/// Spawns soldiers in waves. A new wave starts only when no enemy_soldier remains, and one soldier
/// is created per frame.
/// </summary>
public class enemy_spawner : MonoBehaviour {

    public static int max_rockets;
    public int[] number_of_waves;
    public GameObject enemy_soldier_prefab;
    private int min_enemies = 0;

    private array_start_pos start_positions_script;
    private int counter;
    private bool can_gen_enemies;
    private int number_to_generate;
    private int start_rand;
    private int max_start_pos;

    [HideInInspector]
    public bool waves_completed;
    private int current_wave;
    private int max_waves;

    private int level_no;

    public int[] max_number_of_waves;
    private int max_of_wave;

    private InGameGUI gui_script;

    void Awake() {
        //time to set the missiles 

        level_no = GameManager.level_no;
        // Level 0 is treated as level 1.
        if (level_no == 0) { 
            //start with level 1 
            level_no = 1;
        }

        if (PlayerPrefs.HasKey("saved_missiles") != true) {
            PlayerPrefs.SetInt("saved_missiles", 0);
        }

        if (GameObject.FindGameObjectWithTag("ingamegui") != null) { 
            gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
            // The GUI receives the level's rocket count before the saved missiles are added below.
            gui_script.total_level_rockets = max_rockets;
        }
        else { 
            Debug.Log("enemy spawner::: issue in finding ingamegui script");
        }
        
        //updtae the saved ammo 
        int saved_missiles = PlayerPrefs.GetInt("saved_missiles" , 0);
        // Since max_rockets is static, each scene load adds the saved missiles on top of the value
        // already held.
        max_rockets = saved_missiles + max_rockets;
    }

    // Use this for initialization
    void Start () {
        waves_completed = false;
        can_gen_enemies = false;
        start_positions_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
        max_start_pos = start_positions_script.array_enemy_pos.Length;
        current_wave = 0;
        // Waves and the soldiers per wave are set per level in the inspector.
        max_waves = number_of_waves[level_no];
        max_of_wave = max_number_of_waves[level_no];
    }
	
	// Update is called once per frame
	void Update () {

        //wait that should we create new soldiers or not 
        if (current_wave >= max_waves) {
            //max wave limit has been reached , no need to create more soldiers 
            if (! waves_completed) { 
                GameManager.waves_completed = true;
            }
            waves_completed = true;
            return;
        }

        if (can_gen_enemies == false)
        {
            counter = counter + 1;
            if (counter >= 5) {
                var soldiers = GameObject.FindGameObjectsWithTag("enemy_soldier");
                // min_enemies is 0, so the next wave waits until every live soldier is dead or
                // retagged.
                if (soldiers.Length <= min_enemies) {
                    //create more enemies 
                    number_to_generate = Random.Range(3, max_of_wave);
                    start_rand = Random.Range(0, max_start_pos);

                    start_rand = 0;

                    can_gen_enemies = true;
                }//final if

            }//final counter if 
        }
        else
        {
            if (number_to_generate > 0)
            {
                GameObject soldier = Instantiate(enemy_soldier_prefab, start_positions_script.array_enemy_pos[start_rand].position, Quaternion.identity);
                soldier.SendMessage("my_spawn_id", start_rand);
                start_rand = start_rand + 1;
                number_to_generate = number_to_generate -1;
                // Spawn points are used in order and wrap back to the first.
                if (start_rand >= max_start_pos)
                {
                    start_rand = 0;
                }
            }
            else {
                can_gen_enemies = false;
                //increment the wave value 
                current_wave = current_wave + 1;
                if (current_wave >= max_waves) { 
                    //all waves are completed 
                    GameManager.waves_completed = true;
                }
            }

        }



    }//final update

    public void make_humvee() {
    }//make_humvee

    public void make_heli() {
    }

    public void invoke_humvees() {
    }//invoke_humvee

    public void invoke_heli() {
    }//invoke_hel

}//final class
