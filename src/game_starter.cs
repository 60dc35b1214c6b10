/*
 * Builds a level before play and starts it on request. Awake reads the game mode: battle picks a
 * random battle environment, and campaign uses GameManager.level_no. It then instantiates that
 * prefab, spawns the enemies listed by its array_start_pos, and keeps that component as
 * pos_script. OnEnable freezes time on its first run and puts InGameGUI in waiting mode. Start
 * fills the mission texts from pos_script and hides or shows the player. start_the_game runs once:
 * it restores time, switches the GUI to Play, permits firing and disables this component; Start
 * calls it directly in battle mode, and otherwise it is left public for other callers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class game_starter : MonoBehaviour
{
    public GameObject ingame_banner_panel;
    bool is_game_started;
    int level_no;
    InGameGUI gui_script;
    guided_golden_shot_AI ai_manager_script;
    bool once_called = false;
    array_start_pos pos_script;
    public GUISkin skin;
    public bool play_it_is = false;

    private float native_width = 1280f;
    private float native_height = 800f;

    /// <summary>
    /// Indexed by the numbers in array_start_pos.level_elements. Prefab 0 is the only enemy type
    /// that receives a spawn id.
    /// </summary>
    public GameObject[] prefabs_enemy_objs;
    /// <summary>
    /// Index 0 is never picked, because the random range yields 1 to 3. This array and
    /// env_array_pos need at least four slots.
    /// </summary>
    public GameObject[] battle_env_array;
    /// <summary>
    /// Indexed by the campaign level number. env_array_pos is shared with battle_env_array, so
    /// position slot n serves both battle and campaign level n.
    /// </summary>
    public GameObject[] env_array;
    public Transform[] env_array_pos;

    public GameObject tutorial_panel;
    public Text level_show_text;
    public GameObject Battle_panel;
    public GameObject tap_start_battle_panel;
    public GameObject start_panel;

    public GameObject[] objs_disable;
    public GameObject wind_panel;
    public Text require_score_text;
    public Text save_bullets_text;
    public Text more_then_rings_text;
    public Text more_then_ring_no_text;
    public Text remaining_time;

    /// <summary>
    /// Integer value of the gameMode enum, cached from game_data in Awake.
    /// </summary>
    public int game_mode;

    public GameObject time_controller_go;


    void Awake()
    {

        game_mode = game_data.Instance.get_gameMode();

        // With play_it_is set, no environment or enemies are spawned and level_no keeps its
        // default; the mission values come from the scene's own "env" object.
        if (play_it_is)
        {
            GameManager game_status_checker_script = Camera.main.GetComponent<GameManager>();
            pos_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
            return;
        }
        if (game_mode == (int)gameMode.battle)  // for battle mode 
        {
            // Integer Random.Range excludes its upper bound, so the result is 1, 2 or 3.
            level_no = UnityEngine.Random.Range(1, 4);  // from 1 to 3
            if (battle_env_array[level_no] != null)
            {
                
                GameObject temp_env = Instantiate(battle_env_array[level_no], env_array_pos[level_no].position, env_array_pos[level_no].rotation);
                pos_script = temp_env.GetComponent<array_start_pos>();
                int counter = 0;
                // counter counts only spawned enemies and indexes array_enemy_pos. For example,
                // level_elements {0, -1, 2} places prefab 0 at position 0 with spawn id 0, skips
                // -1, and places prefab 2 at position 1.
                foreach (int num in pos_script.level_elements)
                {
                    if (num >= 0 && num < prefabs_enemy_objs.Length)
                    {
                        GameObject enemy = Instantiate(prefabs_enemy_objs[num], pos_script.array_enemy_pos[counter].position, Quaternion.identity);
                        if (num == 0)
                        {
                            // The spawn id is the index of the position this enemy took.
                            enemy.SendMessage("my_spawn_id", counter);
                        }
                        counter++;
                    }
                }
            }
            else
            {
                // An empty slot plays the environment already in the scene.
                pos_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
            }

            wind_panel.SetActive(true);  // always activated in battle mode
        }
        else // for normal campaign mode
        {
            start_panel.SetActive(true);
            level_no = GameManager.level_no;
            if (level_no == 0)
            {
                GameManager.level_no = level_no;
            }
            // Out-of-range levels fall back to 1 and are stored back, so later reads of
            // GameManager.level_no agree. With five environments, level 7 becomes 1.
            if (level_no >= env_array.Length)
            {
                Debug.Log("level number is greater than what we have made");
                level_no = 1;
                GameManager.level_no = level_no;
            }

            GameManager.level_no = level_no;

            if (env_array[level_no] != null)
            {

                GameObject temp_env = Instantiate(env_array[level_no], env_array_pos[level_no].position, env_array_pos[level_no].rotation);
                pos_script = temp_env.GetComponent<array_start_pos>();
                int counter = 0;
                foreach (int num in pos_script.level_elements)
                {
                    if (num >= 0 && num < prefabs_enemy_objs.Length)
                    {
                        GameObject enemy = Instantiate(prefabs_enemy_objs[num], pos_script.array_enemy_pos[counter].position, Quaternion.identity);
                        if (num == 0)
                        {
                            enemy.SendMessage("my_spawn_id", counter);
                        }
                        counter++;
                    }
                }
            }
            else
            {
                pos_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
            }

            // Only campaign levels decide the wind panel from the loaded environment's is_wind.
            if (pos_script.is_wind == true)
            {


                wind_panel.SetActive(true);
            }
            else
            {
                wind_panel.SetActive(false);
            }

        }


    }


    void OnEnable()
    {
        // FindGameObjectWithTag returns null when nothing active has the tag, so objects tagged
        // "ingamegui" and "AI_Manager" must exist here.
        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();

        ai_manager_script = GameObject.FindGameObjectWithTag("AI_Manager").GetComponent<guided_golden_shot_AI>();
        if (ai_manager_script != null)
        {
            ai_manager_script.enabled = true;
        }

        // Mode is -1 while waiting for the start and Play once play begins.
        gui_script.Mode = -1;

        // The freeze happens only on the first enable. With timeScale at 0, deltaTime-driven
        // motion holds until start_the_game sets it back to 1; meanwhile the fade scripts advance
        // by their fixed per-frame step.
        if (!is_game_started)
        {
            is_game_started = true;
            Time.timeScale = 0f;
        }



    }

    public void start_the_game()
    {


        // once_called makes repeated start requests do nothing; Start also checks it before
        // showing dev ads.
        if (once_called)
        {
            return;
        }
        once_called = true;

        Time.timeScale = 1f;
        time_controller_go.SetActive(true);

        gui_script.Mode = GameMode.Play;


        if (game_mode == (int)gameMode.battle)
        {
            tap_start_battle_panel.SetActive(false);
            Battle_panel.SetActive(true);


            // Static round counter, raised each time a battle starts.
            InGameGUI.remain_round++;
            // The coroutine runs on this component, and disabling a MonoBehaviour does not stop
            // its coroutines, so it survives the disable at the end.
            StartCoroutine(gui_script.permit_to_fire());

            ai_manager_script.start_your_behaviour();
        }
        else
        {
            if (GameObject.FindGameObjectWithTag("tut_manager"))
            {
                GameObject.FindGameObjectWithTag("tut_manager").SendMessage("custom_start");
            }
            StartCoroutine(gui_script.permit_to_fire());

            objs_to_disable();
            start_panel.SetActive(false);

        }

        GameObject.FindGameObjectWithTag("ingamegui").SendMessage("UpdateWind");


        // If re-enabled, OnEnable runs again, but is_game_started prevents a second freeze.
        this.enabled = false;

    }


    void Start()
    {
        gui_script.Mode = -1;

        level_show_text.text = level_no.ToString();

        // Mission values come from the level environment's array_start_pos, so Awake must have
        // set pos_script.
        set_mission_desc_values();

        if (game_mode == (int)gameMode.battle)
        {
            GameObject.FindGameObjectWithTag("Player").SetActive(true);
        }
        else
        {
            // Tag search finds only active objects, so this player cannot be found by tag while it
            // is hidden.
            GameObject.FindGameObjectWithTag("Player").SetActive(false); // only in campaign mode 
        }



        if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
        {
            // Random.Range(0, 2) returns 0 or 1, so the line plays half the time, and always on
            // level 1.
            if (UnityEngine.Random.Range(0, 2) == 0 || level_no == 1)
            {
                GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_kill_them_all");
            }
        }




        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        // In battle mode start_the_game has not run yet at this point, so once_called is still
        // false here as well.
        if (!once_called)
        {
            if (read_date.dev_release)
            {

                show_ads_dev();
            }

        }

        // PlayerPrefs.GetInt returns 0 for a missing key, so the banner stays hidden until at
        // least three levels are unlocked.
        int is_unlocked = PlayerPrefs.GetInt("levels_unlocked");
        if (is_unlocked < 3)
        {
            ingame_banner_panel.SetActive(false);
        }

        // Battle skips the wait for a tap; start_the_game runs only after the mission texts,
        // player and sound are set up.
        if (game_mode == (int)gameMode.battle)
        {
            start_the_game();
        }
    }


    /// <summary>
    /// Reads pos_script, so Awake must have assigned it first.
    /// </summary>
    public void set_mission_desc_values()
    {
        require_score_text.text = pos_script.require_score + "";
        save_bullets_text.text = pos_script.save_bullets + "";
        more_then_rings_text.text = pos_script.more_than_rings + "";
        more_then_ring_no_text.text = pos_script.more_than_value + "";
        remaining_time.text = pos_script.star_time + "";
    }


    /// <summary>
    /// Null entries are skipped; objs_to_enable reverses this on the same array.
    /// </summary>
    public void objs_to_disable()
    {
        foreach (GameObject go in objs_disable)
        {
            if (go != null)
            {
                go.SetActive(false);
            }
        }
    }


    public void objs_to_enable()
    {
        foreach (GameObject go in objs_disable)
        {
            if (go != null)
            {
                go.SetActive(true);
            }
        }
    }



    /// <summary>
    /// Set in Start only when an object tagged "ads_obj" exists; otherwise show_ads_dev does
    /// nothing.
    /// </summary>
    private GameObject ads_obj;

    public void show_ads_dev()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("start_ad_dev");
        }
    }


}
