using UnityEngine;

/// <summary>
/// Round countdown. time_left is static, so every instance and any other script share one value.
/// </summary>
public class time_controller : MonoBehaviour
{

    /// <summary>
    /// Stored to decreae amout of time
    /// </summary>
	public static float time_left = 10;
    /// <summary>
    /// Reference: to control the shoot button call
    /// </summary>
	public GameObject shoot_btn;
    /// <summary>
    /// manage how game is ended
    /// </summary>
	private bool is_game_ended;
    /// <summary>
    /// Stores the total time of a game
    /// </summary>
    private float total_time = 90;
	private float init_time;
    /// <summary>
    /// Stores the time when game is ended
    /// </summary>
	private float end_time;
    /// <summary>
    /// Reference to UI Update Script
    /// </summary>
	private InGameGUI gui_script;
    /// <summary>
    /// Meta Script Field referece
    /// </summary>
	private array_start_pos env_meta_script;
	private float time_change_at;
    /// <summary>
    /// Wheather the game is paused or not
    /// </summary>
    private bool shoot_pres = false;

    // Use this for initialization
    void Start()
    {
        // Needs an "env"-tagged object with array_start_pos, or this throws.
        env_meta_script = GameObject.FindGameObjectWithTag("env").
			GetComponent<array_start_pos>();

        //Setup the reference
        if (GameObject.FindGameObjectWithTag("ingamegui") != null)
        {
            gui_script = GameObject.FindGameObjectWithTag("ingamegui").
				GetComponent<InGameGUI>();
        }
        time_left = env_meta_script.total_time;
    }

    /// <summary>
    /// Re-enabling restarts the clock from env_meta_script.total_time and clears is_game_ended. The
    /// first enable runs before Start, which repeats the same setup.
    /// </summary>
    void OnEnable()
    {
        env_meta_script = GameObject.FindGameObjectWithTag("env").
			GetComponent<array_start_pos>();
        //Setup the reference
        if (GameObject.FindGameObjectWithTag("ingamegui") != null)
        {
            gui_script = GameObject.FindGameObjectWithTag("ingamegui").
				GetComponent<InGameGUI>();
        }
        time_left = env_meta_script.total_time;
        //Reset the updates
		is_game_ended= false;
    }


    // Update is called once per frame
    void Update()
    {
        // While shoot_pressed(true) is in effect the clock freezes without ending the round.
        if (is_game_ended || shoot_pres)
        {
            return;
        }
        
        // Scaled deltaTime, so a store pause at timeScale 0 stops the countdown too.
        time_left -= Time.deltaTime;
        if (gui_script != null)
        {
            gui_script.update_time_gui(time_left);
        }
        // Ends at 0.1 rather than 0; the final frame can push time_left slightly below zero.
        if (time_left <= 0.1f)
        {
            // Battle mode hides the shoot button and stops the clock without calling time_finished.
            if (game_data.Instance.get_gameMode() == (int)gameMode.battle)
            {
                if (shoot_btn != null)
                {
                    if (shoot_btn.activeInHierarchy)
                    {
                        shoot_btn.SetActive(false);
                    }
                }
                is_game_ended = true;
            }
            else
            {
                time_finished();
                is_game_ended = true;
            }
        }
    }

    /// <summary>
    /// To determine the time has finihed
    /// </summary>
    public void time_finished()
    {
        // The guard makes end_the_game go out at most once per enable.
        if (!is_game_ended)
        {
            is_game_ended = true;
            if (GameObject.FindGameObjectWithTag("game_status") != null)
            {
                GameObject.FindGameObjectWithTag("game_status").
                    SendMessage("end_the_game");
            }
        }
    }

    public void shoot_pressed(bool val)
    {
        shoot_pres = val;
    }
}
