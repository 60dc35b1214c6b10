/*
 * Records whether the current round was won or lost and turns that outcome into one delayed end
 * message. The outcome methods set is_game_status and then call call_game_end. call_game_end runs
 * its body only once: it plays a mission sound through the object tagged "interactive_sound" and
 * schedules a sender that passes is_game_status to the other components on this GameObject.
 * level_no and weapon_upgrade_no are static, so they keep their values across scene loads;
 * game_starter reads and writes level_no.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// game_starter reads this to pick the campaign environment and writes it back after clamping
    /// it.
    /// </summary>
    public static int level_no;
    /// <summary>
    /// True means a win. The delayed senders read it when the Invoke fires, not when call_game_end
    /// runs.
    /// </summary>
    [HideInInspector]
    public bool is_game_status = false;
    public bool is_Draw = false;

    int counter;
    bool is_game_end;
    public static bool waves_completed = false;
    int max_humvee, max_heli;
    public static int weapon_upgrade_no;

    void Awake()
    {




    }

    // Use this for initialization
    void Start()
    {
        waves_completed = false;
        is_game_end = false;


    }


    /// <summary>
    /// Latched by the first call_game_end, so later outcome calls produce no second sound or
    /// message; is_game_ended exposes it.
    /// </summary>
    bool game_end_called = false;
    public void call_game_end() // should wait some second before starting because bullet will take some time to hit the target
    {
        if (!game_end_called)
        {
            game_end_called = true;


            // Battle mode ends after 0.1 s and plays only the success sound, and only on a win.
            // Other modes wait 1.5 s and play success or failure.
            if (game_data.Instance.get_gameMode() == (int)gameMode.battle)
            {

                // Invoke finds the method by its name string, so renaming send_msg_for_battle_end
                // breaks this call without a compile error.
                Invoke("send_msg_for_battle_end", 0.1f);

                if (is_game_status)
                {
                    if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
                    {
                        GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("mission_complete");
                    }

                }
            }
            else
            {

                Invoke("send_msg_for_game_end", 1.5f);


                if (is_game_status)
                {
                    if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
                    {
                        GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("mission_complete");
                    }

                }
                else
                {
                    if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
                    {
                        GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("mission_fail");
                    }
                }


            }

        }
    }


    public void send_msg_for_battle_end()
    {
        // SendMessage reaches every component on this GameObject that defines battle_is_ended,
        // passing the win flag.
        this.gameObject.SendMessage("battle_is_ended", is_game_status);
    }

    public void send_msg_for_game_end()
    {
        this.gameObject.SendMessage("game_is_ended", is_game_status);
    }






    public void player_dead()
    {
        is_game_status = false;
        call_game_end();
    }




    public void game_lost_called()
    {
        // Needs an active object tagged "dummy_player" that has an Animator; the is_fail bool
        // drives its loss animation.
        GameObject.FindGameObjectWithTag("dummy_player").GetComponent<Animator>().SetBool("is_fail", true);
        is_game_status = false;
        call_game_end();
    }

    public void game_win_called()
    {
        GameObject.FindGameObjectWithTag("dummy_player").GetComponent<Animator>().SetBool("is_win", true);
        is_game_status = true;
        call_game_end();
    }

    public bool is_game_ended()
    {
        return game_end_called;
    }

    /// <summary>
    /// A finished battle always counts as a win.
    /// </summary>
    public void battle_end_called()
    {
        is_game_status = true;
        call_game_end();
    }

}
