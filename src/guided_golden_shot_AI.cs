/*
 * Drives turn switching and an automatic shot in a round-based flow. start_your_behaviour decides
 * each turn from the game mode and the static InGameGUI.remain_round. On the opponent's turn it
 * hides objs_to_disable and hands looking to MouseLook_AI. Otherwise it leaves zoom, shows the
 * round panel for one second, restores the objects and player look, and activates time_controller.
 * play_golden_shot sets the static is_auto_shot flag and runs a coroutine that freezes look and
 * movement, zooms in, shows the objects, sets InGameGUI.is_opponent_round and sends shoot_pressed
 * to the player. If the tag lookup in Start finds no player, the player is searched for again on
 * use.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class guided_golden_shot_AI:MonoBehaviour
{
    public static bool is_auto_shot = false;

    public GameObject time_controller;

    public GameObject[] objs_to_disable;

    private GameObject player;

    /// <summary>
    /// Read once in Start; until then it holds the int default of 0.
    /// </summary>
    private int game_mode;

    public MouseLook mouse_look_script;
    public MouseLook_AI mouse_look_AI_script;

    public GameObject battle_round_panel;

    public GameObject cross_hair;

    public Text current_round_text;
    /// <summary>
    /// Starts at 1 and rises by one on each opponent turn, so the first player turn shows 1 and the
    /// turn after one opponent turn shows 2.
    /// </summary>
    private int current_round = 1;

    // Use this for initialization
    void Start()
    {
        this.game_mode = game_data.Instance.get_gameMode();
        this.player = GameObject.FindGameObjectWithTag("Player");
    }

    /// <summary>
    /// In battle mode an even remain_round is the opponent's turn: objects are hidden, look control
    /// passes to MouseLook_AI and the round count rises. Any other case is the player's turn.
    /// </summary>
    public void start_your_behaviour()
    {
        // The cross hair is switched on at the start of every turn, whichever side it belongs to.
        if(!cross_hair.activeInHierarchy){
            cross_hair.SetActive(true);
        }
        // Both look scripts are fetched again on every call, so components replaced on the player
        // are picked up.
        if(player!=null){
			mouse_look_script = player.GetComponent<MouseLook>();
		}else{
			player = GameObject.FindGameObjectWithTag("Player");
			mouse_look_script = player.GetComponent<MouseLook>();
		}
		if(player!=null){
			mouse_look_AI_script = player.GetComponent<MouseLook_AI>();
		}else{
			player = GameObject.FindGameObjectWithTag("Player");
			mouse_look_AI_script = player.GetComponent<MouseLook_AI>();
		}
        if (this.game_mode == (int)gameMode.battle && InGameGUI.remain_round % 2 == 0)
        {
            current_round += 1;
            this.disable_all();
			mouse_look_script.enabled = false;
			mouse_look_AI_script.enabled = true;
        }
        else
        {
            // Here zoom_pressed is sent only while zoomed, the opposite of the check in
            // play_the_auto_action.
            if (Gun.Zooming)
            {
                this.player.gameObject.SendMessage("zoom_pressed");
            }
            current_round_text.text = current_round.ToString();
            battle_round_panel.SetActive(true);
            // The coroutine hides the round panel after one second of scaled time, so a zero
            // timeScale keeps the panel up.
            StartCoroutine(waiting());
            this.enable_all();
			mouse_look_AI_script.enabled = false;
			mouse_look_script.enabled = true;
            // time_controller is only ever activated here and never switched off in this class.
            this.time_controller.SetActive(true);
        }
    }

    private IEnumerator waiting()
    {
        yield return new WaitForSeconds(1f);
        battle_round_panel.SetActive(false);
    }

    public void play_golden_shot(GameObject target_obj)
    {
        is_auto_shot = true;
        base.StartCoroutine(this.play_the_auto_action(target_obj));
    }

    private IEnumerator play_the_auto_action(GameObject target_obj)
    {
        if(player!=null){
			mouse_look_script = player.GetComponent<MouseLook>();
		}else{
			player = GameObject.FindGameObjectWithTag("Player");
			mouse_look_script = player.GetComponent<MouseLook>();
		}
		if(player!=null){
			mouse_look_AI_script = player.GetComponent<MouseLook_AI>();
		}else{
			player = GameObject.FindGameObjectWithTag("Player");
			mouse_look_AI_script = player.GetComponent<MouseLook_AI>();
		}
        // Look scripts are refreshed before the first wait, then the MouseLook and FPSController
        // used for the shot are fetched again.
        yield return new WaitForSeconds(0.1f);
        MouseLook touch_script = this.player.GetComponent<MouseLook>();
        FPSController fps_controller_script = this.player.GetComponent<FPSController>();
        touch_script.enabled = false;
        fps_controller_script.enabled = false;
        yield return null;
        yield return new WaitForSeconds(0.15f);
        if (!Gun.Zooming)
        {
            this.player.gameObject.SendMessage("zoom_pressed");
        }
        yield return new WaitForSeconds(0.15f);
        // Unlike the single-player version, the objects are shown before the shot in every game
        // mode.
        this.enable_all();
        // Set before shoot_pressed is sent, so the synchronous shot handler already sees the
        // opponent round flagged.
        InGameGUI.is_opponent_round = true;
        this.player.gameObject.SendMessage("shoot_pressed");
        touch_script.enabled = true;
        fps_controller_script.enabled = true;
        yield return new WaitForSeconds(0.2f);
        is_auto_shot = false;
        yield break;
    }

    public void disable_all()
    {
        foreach (GameObject obj in this.objs_to_disable)
        {
            if (obj != null)
            {
                obj.SetActive(false);
            }
            else
            {
                // A null entry is logged and skipped, so the remaining objects are still hidden.
                UnityEngine.Debug.Log("guided_golden_shot Error : Obj not found");
            }
        }
    }

    public void enable_all()
    {
        foreach (GameObject obj in this.objs_to_disable)
        {
            if (obj != null)
            {
                obj.SetActive(true);
            }
            else
            {
                UnityEngine.Debug.Log("guided_golden_shot Error : Obj not found");
            }
        }
    }
}
