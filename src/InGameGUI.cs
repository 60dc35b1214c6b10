/*
 * Runs the in-game HUD and the end-of-level flow for two modes: a single-player target level
 * (gameMode 0) and a turn-based battle against an AI (gameMode 1). Start reads the level's limits
 * from the array_start_pos component on the "env" object. After that, the timer feeds
 * update_time_gui, and shots and hits come in through bullet_shooted and add_score. Those hand off
 * to check_game_condition or check_Battle_game_condition, which call GameManager's win, loss or
 * battle-end methods. game_is_ended and battle_is_ended set is_game_ended once, and from then on
 * score, shot and timer calls return early. Coins, rank points, unlocked levels and item counts
 * are kept in PlayerPrefs, while the static fields keep their values across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Timers;
using UnityEngine.SceneManagement;

public class InGameGUI : MonoBehaviour {
	public static bool is_opponent_round;
	private float native_width = 1280;
	private float native_height = 800;
	public Transform arrowIcon;
	public Text windText;
	/// <summary>
	/// Static, so the value survives scene loads; calculate_scores sets it to the level's coins
	/// plus three per level number.
	/// </summary>
	public static int coins_total;
	/// <summary>
	/// Counts show_ads calls that found an ads object; being static, it keeps counting across
	/// scenes.
	/// </summary>
	public static int ads_counter;

	public GameObject score_text_obj;
	public GameObject time_add_text_obj;
	public GameObject bullet_add_text_obj;
	public GameObject battle_leave_panel;

	/// <summary>
	/// Set once by game_is_ended or battle_is_ended; update_time_gui, add_score and bullet_shooted
	/// return early once it is true.
	/// </summary>
	bool is_game_ended;
	/// <summary>
	/// True for a win and false for a loss, as passed to game_is_ended or battle_is_ended; read
	/// later by the score calculations.
	/// </summary>
	bool game_status;
	int heli_destroyed;
	int player_health; 
	int level_no;
	int total_air_strikes;
	int total_shields;
	int total_medic_packs;
	[Header("Items Used")]
	public int total_level_rockets;
	store_item_controller store_controller;
	public ingame_tutorial ingame_tut_script;
	int shield_value;
	store store_script;
	/// <summary>
	/// Value of "saved_missiles" at Start, used by refresh_values as the baseline to compare a
	/// later count against.
	/// </summary>
	int last_saved_missile_count;
	int store_random_help_index;
	GameObject ads_obj;
	bool loading;
	GameManager manager_script;
	[Header("Environment set Value")]
	array_start_pos env_meta_script;
	int total_bullets;
	int add_bullets;
	/// <summary>
	/// Bonus-bullet count the level asks for; calculate_scores compares add_bullets against it for
	/// one of the level_success flags.
	/// </summary>
	int req_add_bullets;
	int bullet_remaining;
	int total_score_req;
	int current_score;
	int req_more_than;
	/// <summary>
	/// Number of single-player shots that scored at least see_more_than_this; it adds to coins and
	/// is compared with req_more_than.
	/// </summary>
	int current_more_than;
	int see_more_than_this;
	time_controller time_script;
	[Space(20)]
	public float time_remain;
	/// <summary>
	/// Turns per side; a battle runs for 2 * total_round turns, counted by remain_round.
	/// </summary>
	int total_round;
	public Text score_reqscore_text;
	public Text add_bullets_text;
	public Text remain_bullets_text;
	public Text time_remain_text;
	public Text player_name_text;
	public Text oppnent_name_text;
	public Text rank_number;
	public Image player_image;
	public Image oppnent_image;
	public Text player_score_text;
	public Text oppnent_score_text;
	public Text battle_time_text;
	public Text round1_score_text;
	public Text round2_score_text;
	public GameObject player_round_panel;
	public GameObject oppnent_round_panel;
	public GameObject turn_missed_panel;
	public GameObject shoot_btn;
	int oppnent_gun;
	int current_gun;
	int level_rank_reward;
	public GameObject adv_obj;
	[Header("RocketLauncher Meta")]
	public GameObject rocket_launcher_obj;
	[HideInInspector]
	public int Mode;
	[HideInInspector]
	public int rocket_remaining;
	[HideInInspector]
	public bool should_show_crosshair;
	[HideInInspector]
	public bool red_cross_hair;
	[HideInInspector]
	public bool can_fire;
	[HideInInspector]
	public int total_coins;
	bool should_show_rate_us;
	[Header("Panel Links")]
	//PopUp
	public GameObject pop_up_lost_or_win;
	public GameObject battle_disconnection_panel;
	public GameObject loading_obj;
	public GameObject store_panel;
	public GameObject ingame_penel;
	public GameObject pause_panel;
	public GameObject level_success_panel;
	public GameObject level_fail_panel;
	public GameObject rate_us_panel;
	public GameObject battle_panel;
	public GameObject reward_panel;
	public GameObject share_us_panel;
	public GameObject doubled_panel;
	public GameObject added_coins_panel;
	public GameObject share_added_coins;
	public GameObject nec_panel;
	public GameObject medic_kit_btn;
	public GameObject battle_end_panel;
	public GameObject rank_reward_show_panel;
	public GameObject medic_kit_btn_ai;
	public Text pop_up_lost_or_win_text;
	public Text battle_player_name;
	public Text battle_oppnent_name;
	public Image battle_player_image;
	public Image battle_oppnent_image;
	public Text battle_player_score;
	public Text battle_oppnent_score;
	public GameObject battle_win_text;
	public GameObject battle_lost_text;
	public GameObject battle_draw_text;
	[Space(20)]
	public Text double_coins_text;
	public Text air_strike_count;
	public Text medi_kit_count;
	public Text medi_kit_count_ai;
	public Text health_value_count;
	public Text enemies_killed_count;
	public Text armour_value_count;
	public Text game_end_total_coins;
	public Text item_1_reward;
	public Text item_2_reward;
	/// <summary>
	/// Static counter starting at 1; check_is_heyzap_avail increments it and only offers a prompt
	/// when the result is odd.
	/// </summary>
	public static int rate_us_iterator = 1;
	public static bool is_player_shoot = false;
	public int gameMode;
	guided_golden_shot_AI ai_manager_script;
	/// <summary>
	/// Collects Time.deltaTime on each battle call to update_time_gui so that reachability is
	/// tested about every 10 s rather than every call.
	/// </summary>
	float time_to_check_internet;
	/// <summary>
	/// Both round totals add up over all turns of a battle and decide the winner in
	/// calculate_battle_scores and make_some_delay.
	/// </summary>
	int playerRoundScore;
	int aiRoundScore;
	void Awake()
	{
		Mode = GameMode.Play;
		// An object tagged "AI_Manager" with a guided_golden_shot_AI component must exist in the
		// scene, or this chained call throws before anything else is set up.
		ai_manager_script = GameObject.FindGameObjectWithTag ("AI_Manager")
			.GetComponent<guided_golden_shot_AI> ();
		ai_manager_script.enabled = true;
		// Read in Awake so that Start and every later mode check see the stored mode from the
		// first frame.
		gameMode = game_data.Instance.get_gameMode();
		player_health = 100;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	void Start () {
		
		// Battle setup only: copies both players' names and portraits to the HUD and the end
		// panel. Random.Range with ints excludes the upper bound, so the opponent's gun is 1, 2 or
		// 3.
		if(gameMode == 1)
		{
			player_name_text.text = game_data.Instance.mPlayer_name.ToString ();
			oppnent_name_text.text = game_data.Instance.oPlayer_name.ToString ();
			player_image.sprite = game_data.Instance.mplayer_image;
			oppnent_image.sprite = game_data.Instance.oplayer_image;

			battle_player_name.text = player_name_text.text;
			battle_oppnent_name.text = oppnent_name_text.text;
			battle_player_image.sprite = game_data.Instance.mplayer_image;
			battle_oppnent_image.sprite = game_data.Instance.oplayer_image;
			oppnent_gun = Random.Range (1, 4);
			current_gun = game_data.Instance.get_ist_weapon_no ();
		}
		// Each wind change calls OnWindUpdate, which turns the arrow and rewrites the wind text.
		Wind.instance.onWindUpdate += OnWindUpdate;
		time_script = FindObjectOfType (typeof(time_controller)) as  time_controller;
		store_script = this.gameObject.GetComponent<store> ();
		level_no = GameManager.level_no;
		total_level_rockets = enemy_spawner.max_rockets;
		store_controller = GameObject.FindGameObjectWithTag ("store_item_controller").GetComponent<store_item_controller>();
		// Baseline that refresh_values compares a later saved-missile count against.
		last_saved_missile_count = PlayerPrefs.GetInt ("saved_missiles", 0);
		can_fire = false;
		if(GameObject.FindGameObjectWithTag("ads_obj") != null)
		{
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		red_cross_hair = false;

// Creates the key with 0 the first time, so later reads find a stored value.
if (!PlayerPrefs.HasKey ("video_watched")) {
			PlayerPrefs.SetInt ("video_watched", 0);

		}
		// Zero damage shows full health (100) and no shield at the start.
		int overall_damage_per_collision = 0;
		health_changes (overall_damage_per_collision);
		
		// Needs an object tagged "env" with array_start_pos; its values set the score target,
		// bullets, ring thresholds, rounds and time used below.
		env_meta_script = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos>();
		manager_script = this.gameObject.GetComponent<GameManager> ();

		total_score_req = env_meta_script.require_score;
		total_bullets = env_meta_script.total_bullets;
		req_more_than = env_meta_script.more_than_rings;
		see_more_than_this = env_meta_script.more_than_value;
		total_round = env_meta_script.number_of_rounds;
		add_bullets = 0;

		//set_values  
		req_add_bullets = env_meta_script.save_bullets;
		// The player starts with the level's full bullet count; bonus bullets go to add_bullets,
		// not here.
		bullet_remaining = total_bullets;  
		current_more_than = 0;
		current_score = 0;
		time_remain = env_meta_script.total_time;

		// initializing gui values
		update_gui();

	}

	void Update()
	{
	}
	/// <summary>
	/// Vector3.Angle gives an unsigned 0–180° angle from up, so the sign is flipped for rightward
	/// wind. Example: dir (1,1,0) gives 45°, and since x &gt; 0 the arrow is set to -45° about z.
	/// The intensity is shown divided by 60 with two decimals, so 90 shows "Wind:1.50".
	/// </summary>
	void OnWindUpdate(Vector3 dir, float inten){
		float angle = Vector3.Angle(Vector3.up, dir);
		angle = dir.x > 0f
			? -angle
			: angle;
		arrowIcon.localEulerAngles = new Vector3(0, 0, angle);
		windText.text = "Wind:" + (inten / 60f).ToString("0.00");
	}
	public void update_gui() {
		add_bullets_text.text = add_bullets.ToString ();
		score_reqscore_text.text = current_score.ToString () + "/" + total_score_req.ToString ();
		remain_bullets_text.text = bullet_remaining.ToString ();
	}
	public void update_time_gui(float time) {
		if (is_game_ended) {
			return;
		}
		if (gameMode == 1) {
			
			// Adds this call's frame time, so the 10 s spacing only holds if update_time_gui runs
			// once per frame.
			time_to_check_internet += Time.deltaTime;

			if( time_to_check_internet >= 10.0f)
			{
				if( Application.internetReachability == NetworkReachability.NotReachable)
				{
					battle_disconnection_panel.SetActive(true);
				}
				time_to_check_internet = 0.0f;
			}

			// A battle turn that runs out counts as a missed turn: the AI is stopped, the missed
			// panel shows, and the turn advances 1 s later through check_Battle_game_condition.
			if (time <= 0.1f) {
				ai_manager_script.disable_all ();
				turn_missed_panel.SetActive (true);
				Invoke ("check_Battle_game_condition", 1.0f);
				
			}
			if (time <= 3f) {
				battle_time_text.color = Color.red;
			} else
				battle_time_text.color = Color.white;
			// The time is shown as mm:ss of the rounded seconds. Example: 125.7 s rounds to 126,
			// Floor(2.1) = "02" and 126 % 60 = "06", so "02:06"; 59.6 s shows "01:00".
			battle_time_text.text = Mathf.Floor(Mathf.Round(time) / 60).ToString("00")  + ":" + (Mathf.Round(time) % 60).ToString("00");
		} else {
			// Keeps the latest value so that calculate_scores can turn the leftover time into
			// coins and a star check.
			time_remain = time;
			// In the single-player mode a timeout is a loss, at or below 0.1 s where time_controller
			// stops. The text turns red from 10 s down; in a battle it turns red from 3 s.
			if (time <= 0.1f) {
				GameObject.FindGameObjectWithTag ("player_switcher").GetComponent<player_switcher> ().switch_to_3rd_person ();
				manager_script.game_lost_called ();
			}
			if (time <= 10f) {
				time_remain_text.color = Color.red;
			} else
				time_remain_text.color = Color.white;
			time_remain_text.text = Mathf.Floor(Mathf.Round(time) / 60).ToString("00")  + ":" + (Mathf.Round(time) % 60).ToString("00");
		}
	}

	public void add_score(int score_to_add) {  
		if (is_game_ended) {
			return;
		}

		if(score_text_obj != null )
		{
			score_text_obj.SetActive (true);
			score_text_obj.SendMessage ("set_text",score_to_add);
			if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
				GameObject.FindGameObjectWithTag ("interactive_sound").GetComponent<interactive_sound_player> ().play_hit_point (score_to_add);
			}
		}
		if (gameMode == 1) {
			
			// An even remain_round is the AI's turn and an odd one is the player's, matching the
			// gun swap in check_Battle_game_condition. round1_score_text shows the AI's last shot
			// and round2_score_text the player's.
			if (remain_round % 2 == 0) {
				aiRoundScore += score_to_add;
				oppnent_score_text.text = aiRoundScore.ToString ();
				// The opponent panel is skipped on the last turn (remain_round equal to 2 *
				// total_round), when the battle is about to end.
				if (remain_round < total_round*2) {
					oppnent_round_panel.SetActive (true);
					medic_kit_btn_ai.SetActive (false);

				}
				round1_score_text.text = score_to_add.ToString ();
				StartCoroutine(waiting());
			} else {
				playerRoundScore += score_to_add;
				player_score_text.text = playerRoundScore.ToString ();
				player_round_panel.SetActive (true);
				medic_kit_btn_ai.SetActive (true);
				round2_score_text.text = score_to_add.ToString ();
				StartCoroutine(waiting());
			}
			// Gives 1.75 s before the next turn starts; the waiting coroutine hides the round
			// panels at 2.5 s.
			Invoke ("check_Battle_game_condition", 1.75f);
			
		} else {
			// Single-player bonuses by shot score: 11 or more adds 3 bonus bullets and 5 s, 10
			// adds 2 and 3 s, 9 adds 1 and 3 s, and lower scores add nothing. The time goes into
			// the static time_controller.time_left, and add_bullets only feeds coins and stars.
			current_score  = current_score + score_to_add;
			if(score_to_add>= see_more_than_this)
			{ 
				current_more_than++;
			}
			if(score_to_add >= 11)
			{
				if(bullet_add_text_obj != null)
				{
					StartCoroutine(bullet_add_anim(2));
				}
				add_bullets = add_bullets + 3;
				time_controller.time_left += 5;
				if(time_add_text_obj != null)
				{
					time_add_text_obj.SetActive (true);
					time_add_text_obj.SendMessage ("set_added_text",5);
				}
			}
			else if(score_to_add >= 10)
			{
				if(bullet_add_text_obj != null)
				{
					StartCoroutine(bullet_add_anim(1));
				}	
				time_controller.time_left += 3;
				if(time_add_text_obj != null)
				{
					time_add_text_obj.SetActive (true);
					time_add_text_obj.SendMessage ("set_added_text",3);
				}
				add_bullets = add_bullets + 2;
			}
			else if(score_to_add >= 9)
			{
				time_controller.time_left += 3;
				if(time_add_text_obj != null)
				{
					time_add_text_obj.SetActive (true);
					time_add_text_obj.SendMessage ("set_added_text",3);
				}
				add_bullets++;
			}
			check_game_condition ();
			update_gui ();
		}
	}
	IEnumerator waiting() {
		yield return new WaitForSeconds (2.5f);
		oppnent_round_panel.SetActive (false);
		player_round_panel.SetActive (false);
	}
	/// <summary>
	/// Delays the bullet popup by 0.3 s after the hit; the number shown is whatever value the
	/// branch passes in.
	/// </summary>
	IEnumerator bullet_add_anim(int bullet_to_show)
	{
		yield return new WaitForSeconds (0.3f);
		bullet_add_text_obj.SetActive (true);
		bullet_add_text_obj.SendMessage ("set_added_text",bullet_to_show);
	}
	public void bullet_shooted ()
	{ 
		if (is_game_ended) {
			return;
		}
		// Hiding the shoot button at zero stops further shots. The target count waits 0.3 s so
		// this shot's effect on targets can take place first.
		bullet_remaining = bullet_remaining - 1;
		if (bullet_remaining <= 0) {
			shoot_btn.SetActive (false);
		}
		Invoke ("check_targets_remain",0.3f);
		update_gui ();
	}
	/// <summary>
	/// Single-player only: it is a loss when no object tagged "shooting_target" is left and the
	/// required score has not been reached; battles skip this check.
	/// </summary>
	public void check_targets_remain() {
		GameObject[] targets = GameObject.FindGameObjectsWithTag ("shooting_target");
		if (gameMode == 1) {
			//Do nothing
		}
 else
		if (targets.Length <= 0 && total_score_req > current_score) {
			GameObject.FindGameObjectWithTag ("player_switcher").GetComponent<player_switcher> ().switch_to_3rd_person ();
			manager_script.game_lost_called ();
		}
	}
	/// <summary>
	/// Ends the level as lost once the remaining score can't be reached even if every bullet scores
	/// 11. Example: needs 50, has 20, so 30 is left: 30 / 11 = 2 and 30 % 11 = 8. With 2 or fewer
	/// bullets left that is a loss. An exact multiple of 11 is a loss with fewer bullets than it
	/// needs: 33 left with 2 bullets.
	/// </summary>
	public void check_game_condition() {
		
		int remaining_score = (total_score_req - current_score);
		int remainder = (remaining_score % 11) ;
		remaining_score = remaining_score / 11;

		if (( remaining_score > bullet_remaining) || (( remaining_score >= bullet_remaining) && (remainder > 0))) {
			GameObject.FindGameObjectWithTag ("player_switcher").GetComponent<player_switcher> ().switch_to_3rd_person ();
			manager_script.game_lost_called ();
		}
		

		// Once bullets are gone the result rests on the score alone: reaching total_score_req
		// wins, anything less loses.
		if(bullet_remaining <= 0)
		{
			if(current_score >= total_score_req)
			{
				GameObject.FindGameObjectWithTag ("player_switcher").GetComponent<player_switcher> ().switch_to_3rd_person ();
				manager_script.game_win_called ();
			}
			else
			{
				GameObject.FindGameObjectWithTag ("player_switcher").GetComponent<player_switcher> ().switch_to_3rd_person ();
				manager_script.game_lost_called ();
			}
		}
		if(current_score >= total_score_req) {
			GameObject.FindGameObjectWithTag ("player_switcher").GetComponent<player_switcher> ().switch_to_3rd_person ();
			manager_script.game_win_called ();
		}
		// The wind changes after every judged shot in the single-player mode.
		Wind.instance.UpdateWind();
	}

	/// <summary>
	/// Advances the turn, changes the wind, hands the player object the gun for the new turn and
	/// restarts the AI. Example with total_round 3: turns go 1 to 6, and a call made at 6 ends the
	/// battle instead.
	/// </summary>
	public void check_Battle_game_condition() {
		turn_missed_panel.SetActive (false);
		if (remain_round < 2 * total_round ) {
			remain_round++;
			Wind.instance.UpdateWind();
			if (remain_round % 2 == 0) {
				GameObject.FindGameObjectWithTag ("Player").GetComponent<GunHanddle> ().SwitchGun (oppnent_gun);
			} else {
				GameObject.FindGameObjectWithTag ("Player").GetComponent<GunHanddle> ().SwitchGun (current_gun);
			}
			ai_manager_script.start_your_behaviour ();
		} else {
			
			manager_script.battle_end_called ();
		}
	}
	/// <summary>
	/// Only shows or hides the disconnection panel from the current reachability; it does not
	/// resume anything else.
	/// </summary>
	public void retry(){
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			battle_disconnection_panel.SetActive(true);
		} else {
			battle_disconnection_panel.SetActive(false);
		}
	}
	public void paused_btn_pressed() {
		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
			GameObject.FindGameObjectWithTag ("interactive_sound").GetComponent<interactive_sound_player> ().click_sound ();
		}
		ingame_penel.SetActive (false);
		pause_panel.SetActive (true);
		// A time scale of 0 also holds WaitForSeconds coroutines and Invoke calls until
		// resume_pressed sets it back to 1.
		Time.timeScale = 0;
		Mode = GameMode.Pause;

		if (adv_obj != null) {
			adv_obj.SetActive (true);
		}
		show_ads ();
	}
	public void resume_pressed() {
		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
			GameObject.FindGameObjectWithTag ("interactive_sound").GetComponent<interactive_sound_player> ().click_sound ();
		}
		Time.timeScale = 1;
		Mode = GameMode.Play;
		if (adv_obj != null) {
			adv_obj.SetActive (false);
		}
		ingame_penel.SetActive (true);
		pause_panel.SetActive (false);
	}
	void OnDisable() {
		StopAllCoroutines ();
	}
	void OnApplicationQuit() {
		StopAllCoroutines ();
	}
	public void restart_btn_pressed() {
		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
			GameObject.FindGameObjectWithTag ("interactive_sound").GetComponent<interactive_sound_player> ().click_sound ();
		}
		// Resets the static golden score and the time scale before reloading, since a pause leaves
		// the scale at 0.
		golden_effect_controller.current_score = 0;
		Time.timeScale = 1;
		loading_obj.SetActive(true);
		loading_obj.SendMessage ("start_loading_loaded");
	}
	public void home_btn_pressed() {
		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
			GameObject.FindGameObjectWithTag ("interactive_sound").GetComponent<interactive_sound_player> ().click_sound ();
		}
		Time.timeScale = 1;
		loading_obj.SetActive(true);
		loading_obj.SendMessage ("start_loading","main_menu");
	}
	public void rate_us_pressed() {
		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
			GameObject.FindGameObjectWithTag ("interactive_sound").GetComponent<interactive_sound_player> ().click_sound ();
		}
		Application.OpenURL (links.rate_us_link);
	}
	public void next_button_pressed() {
		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
			GameObject.FindGameObjectWithTag ("interactive_sound").GetComponent<interactive_sound_player> ().click_sound ();
		}
		Time.timeScale = 1;
		// The new level number is written to the static GameManager.level_no for the next scene.
		// Levels 15 and 45 go to the main menu without level selection, other even levels go to
		// the menu with selection, and odd levels load scene "1". Example: after level 6, 7 loads
		// "1"; after level 7, 8 opens the menu.
		level_no++;
		GameManager.level_no = level_no;
		loading_obj.SetActive (true);
		if (level_no == 15 || level_no == 45) {
			GameManager1.make_level_selection = false;
			loading_obj.SendMessage ("start_loading","main_menu");
		}else
		if (level_no % 2 == 0) {
			GameManager1.make_level_selection = true;
			loading_obj.SendMessage ("start_loading","main_menu");
		} else {
			loading_obj.SendMessage ("start_loading","1");
		}
	}
	public void buy_button_pressed() { 
		store_panel.SetActive (true);
		store_panel.SendMessage ("prev_panel_rec",level_fail_panel);
	}
	public void air_strike_pressed () {
	
		// total_air_strikes comes from set_items_gui_values; with none left, the store opens and
		// is told to return to the in-game panel.
		if(total_air_strikes > 0 ) {
			store_controller.bombard_enemies ();
			Camera.main.SendMessage("play_request_air_strike",SendMessageOptions.DontRequireReceiver);
		} else {
			store_panel.SetActive (true);
			store_panel.SendMessage ("set_prev_panel",ingame_penel);
			ingame_penel.SetActive (false);
		}
	
	}
	public void medi_kit_pressed() {
		// The count is read from PlayerPrefs here rather than taken from the field, and the button
		// hides after one use.
		total_medic_packs = PlayerPrefs.GetInt ("medic_pack_count");
		if (total_medic_packs > 0 ) {
			store_controller.use_medic_kit ();
			medic_kit_btn.SetActive (false);
		} else {
			store_panel.SetActive (true);
			store_panel.SendMessage ("set_prev_panel",ingame_penel);
			ingame_penel.SetActive (false);
		}
	}
	public void reward_okay_pressed() {
		reward_panel.SetActive (false);
	}
	/// <summary>
	/// Runs only once per scene. Mode becomes End at 0.2 s, before calculate_scores opens the
	/// result panels at 1.0 s.
	/// </summary>
	public void game_is_ended(bool status) {//true --> win  //false ---> Lost
		if (!is_game_ended) {
			is_game_ended = true;
			Time.timeScale = 1;
			game_status = status;
			// Mode is set to End at 0.2 s, before the score panels open at 1.0 s.
			Invoke ("calculate_scores", 1.0f);
			Invoke ("make_game_end_mode", 0.2f);
			if (adv_obj != null) {
				adv_obj.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Scores are worked out at once, the static turn counter is cleared, and the stored mode goes
	/// back to 0 so later loads start in single-player; battle_play_again sets it to 1 again.
	/// </summary>
	public void battle_is_ended(bool status) {//true --> win  //false ---> Lost
		if (!is_game_ended) {
			is_game_ended = true;
			Time.timeScale = 1;
			game_status = status;
			calculate_battle_scores ();
			remain_round = 0;
			game_data.Instance.set_gameMode (0);
			if (adv_obj != null) {
				adv_obj.SetActive (true);
			}
		}
	}

	public void make_game_end_mode() {
		Mode = GameMode.End;
	}
	public static int remain_round = 0; 
	/// <summary>
	/// Coins are only added when game_status is true. In a battle current_score, current_more_than
	/// and add_bullets stay 0, so the coins come to half the level's starting time: with 60 s that
	/// is 30 coins. The popup compares the round totals.
	/// </summary>
	public void calculate_battle_scores() {
		if (game_status) {
			total_coins = 0;
			total_coins = current_score + current_more_than + (add_bullets * 2) + (int)time_remain;

			total_coins = total_coins / 2;
			coins_total = total_coins;

			int temp_coins = PlayerPrefs.GetInt ("total_coins");
			temp_coins = temp_coins + total_coins;
			PlayerPrefs.SetInt ("total_coins", temp_coins);
			battle_player_score.text = playerRoundScore.ToString();
			battle_oppnent_score.text = aiRoundScore.ToString();
			if(playerRoundScore > aiRoundScore)
			{	
				pop_up_lost_or_win.SetActive(true);
				pop_up_lost_or_win_text.text = "You Won";
			}else if(aiRoundScore > playerRoundScore)
			{
				pop_up_lost_or_win.SetActive(true);
				pop_up_lost_or_win_text.text = "You Lost";
			}else if(aiRoundScore == playerRoundScore)
			{
				pop_up_lost_or_win.SetActive(true);
				pop_up_lost_or_win_text.text = "Match Tie";
			}
		
			StartCoroutine(make_some_delay());
		}

	}
	/// <summary>
	/// After 2 s the popup gives way to the end panel. A win adds 8 rank points, a draw 4 and a
	/// loss 0 to "rank_value" before the rank check runs.
	/// </summary>
	IEnumerator make_some_delay() {
		yield return new WaitForSeconds (2f);
		pop_up_lost_or_win.SetActive(false);
		battle_end_panel.SetActive(true);
		int rank_points = 0;
		if(playerRoundScore > aiRoundScore)		            
		{
			rank_points = 8;
			battle_win_text.SetActive(true);
		}else if (aiRoundScore > playerRoundScore)
		{
			battle_lost_text.SetActive(true);
		}else
		{
			rank_points = 4;
			battle_draw_text.SetActive(true);
		}
		level_rank_reward = PlayerPrefs.GetInt("rank_value");
		level_rank_reward = level_rank_reward + rank_points;
		PlayerPrefs.SetInt("rank_value", level_rank_reward);
		StartCoroutine(check_for_rank());
		StartCoroutine (check_is_heyzap_avail ());
		battle_panel.SetActive(false);
		show_ads();
	}
	/// <summary>
	/// Win coins are (score + ring count + 2 * bonus bullets + whole seconds left) / 2. Example: 50
	/// + 3 + 8 + 37 (from 37.8 s) = 98, giving 49; coins_total adds 3 per level number. Level 0
	/// instead always banks 15 coins.
	/// </summary>
	public void calculate_scores() {
		total_coins = 0;
		if (game_status) {
			total_coins = current_score + current_more_than + (add_bullets * 2) + (int)time_remain;

			total_coins = (total_coins / 2);
			coins_total = total_coins + (level_no * 3) ;
			if (level_no == 0) {
				PlayerPrefs.SetString ("stars_value0", "4");
				total_coins = 15;
			}
			int temp_total_coins;
			int keys_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
			level_rank_reward = PlayerPrefs.GetInt ("rank_value");
			// Rank points grow with level: level 4 adds 10.
			level_rank_reward = level_rank_reward + ((level_no * 2) + 2);
			PlayerPrefs.SetInt ("rank_value", level_rank_reward);
			temp_total_coins = PlayerPrefs.GetInt ("total_coins");
			temp_total_coins = temp_total_coins + total_coins;
			PlayerPrefs.SetInt ("total_coins", temp_total_coins);
			level_success_panel.SetActive (true);
			level_success.is_effect_completed = false;

			// Only a first clear, where level_no has not fallen below "levels_unlocked", raises
			// the unlock count. Item rewards are given only when the count before raising is 1, 5,
			// 13, 22, 31 or 45.
			if (level_no >= keys_unlocked) {
				if (keys_unlocked == 1) {
					int medi_kit_rewarded = 1;
					int air_strike_rewarded = 1;
					StartCoroutine (show_reward (medi_kit_rewarded, air_strike_rewarded));
				} 
				if (keys_unlocked == 5) {
					int medi_kit_rewarded = 1;
					int air_strike_rewarded = 2;
					StartCoroutine (show_reward (medi_kit_rewarded, air_strike_rewarded));
				} if (keys_unlocked == 13) {
					int medi_kit_rewarded = 1;
					int air_strike_rewarded = 2;
					StartCoroutine (show_reward (medi_kit_rewarded, air_strike_rewarded));
				}
				if (keys_unlocked == 22) {
					int medi_kit_rewarded = 2;
					int air_strike_rewarded = 1;
					StartCoroutine (show_reward (medi_kit_rewarded, air_strike_rewarded));
				}
				if (keys_unlocked == 31) {
					int medi_kit_rewarded = 1;
					int air_strike_rewarded = 3;
					StartCoroutine (show_reward (medi_kit_rewarded, air_strike_rewarded));
				}
				if (keys_unlocked == 45) {
					int medi_kit_rewarded = 1;
					int air_strike_rewarded = 1;
					StartCoroutine (show_reward (medi_kit_rewarded, air_strike_rewarded));
				}
				keys_unlocked++;
				PlayerPrefs.SetInt ("levels_unlocked", keys_unlocked);
				StartCoroutine(check_is_heyzap_avail ());
			}
			StartCoroutine(check_for_rank ());
			ingame_penel.SetActive (false);
			pause_panel.SetActive (false);
			level_success obj_to_set_effect = level_success_panel.GetComponent<level_success> ();
			// The four flags are the level_success star conditions: score reached, enough
			// high-ring shots, enough bonus bullets, and time left at or above star_time.
			obj_to_set_effect.set_game_values ((current_score >= total_score_req), (current_more_than >= req_more_than),
				(add_bullets >= req_add_bullets), (time_remain >= env_meta_script.star_time), current_score, total_coins);
		} else {
			ingame_penel.SetActive (false);
			pause_panel.SetActive (false);
			level_fail_panel.SetActive (true);
		}
		show_ads ();
	}
	public IEnumerator show_reward(int medi_kit_rewarded, int air_strike_rewarded) {
		// Waits frame by frame until level_success reports its effect done; calculate_scores
		// clears that flag just before starting this, so the reward panel appears after the
		// success animation.
		while (!level_success.is_effect_completed) {
			yield return null;
		}
		int current_medi = PlayerPrefs.GetInt ("medic_pack_count");
		current_medi = medi_kit_rewarded + current_medi;
		PlayerPrefs.SetInt ("medic_pack_count", current_medi);
		int current_strike = PlayerPrefs.GetInt ("air_strike_count");
		current_strike = current_strike + air_strike_rewarded;
		PlayerPrefs.SetInt ("air_strike_count", current_strike);
		reward_panel.SetActive (true);
		item_1_reward.text = medi_kit_rewarded.ToString();
		item_2_reward.text = air_strike_rewarded.ToString ();

	}
	IEnumerator check_for_rank() {
		yield return new WaitForSeconds (0.4f);
		int current_rank = PlayerPrefs.GetInt ("current_rank");
		// The threshold works out to 2^(rank+2), so rank 1 needs 8 points and rank 2 needs 16. At
		// most one rank step happens per call. Example: rank 1 with 10 points becomes rank 2; the
		// next threshold is 16, half of it is 8, and the stored percentage is |10 - 8| / 8 = 0.25.
		float next_rank_value = 4 * (Mathf.Pow (2, current_rank - 1)) * 2;
		if (next_rank_value <= PlayerPrefs.GetInt ("rank_value")) {
			current_rank++;
			rank_number.text = current_rank.ToString ();
			PlayerPrefs.SetInt ("current_rank", current_rank);
			next_rank_value = 4 * (Mathf.Pow (2, current_rank - 1)) * 2;
			rank_reward_show_panel.SetActive (true);
		}
		float prev_rank_value = next_rank_value / 2;
		float difference = Mathf.Abs (PlayerPrefs.GetInt ("rank_value") - prev_rank_value);
		float percentage = difference / prev_rank_value;
		PlayerPrefs.SetFloat ("percentage", percentage);
	}
	public void rank_reward_show_back() {
		rank_reward_show_panel.SetActive (false);
	}
	public void health_changes(int overall_damage) {
		// Negative damage pushes health above 100, and the excess becomes the shield. Example: -20
		// gives shield 20 and health 100, while damage 130 clamps health to 0.
		player_health = 100 - overall_damage;
		shield_value = 0;
		if (player_health > 100) {
			shield_value = player_health - 100;
			player_health = 100;
		}
		if (player_health < 0) {
			player_health = 0;
		}
		health_value_count.text = player_health.ToString ();
	}
	public void set_items_gui_values(int air_strike_value,int medic_pack_value,int shield_count_value) {
		total_air_strikes = air_strike_value;
		total_medic_packs = medic_pack_value;
		total_shields = shield_count_value;
		air_strike_count.text = total_air_strikes.ToString ();
		// The medic kit count goes to the single-player label in mode 0 and to the battle label in
		// mode 1.
		if (gameMode == 0) {
			medi_kit_count.text = total_medic_packs.ToString ();
		}else if(gameMode == 1)
		{
			medi_kit_count_ai.text = total_medic_packs.ToString ();
		}

	}
	public void start_play() {
		Time.timeScale = 1;
		// Reloads the current scene at normal time scale.
		Application.LoadLevel (Application.loadedLevel);
	}
	public void refresh_values () {
		store_controller.calculate_variable_values ();
		int temp_saved_missiles = PlayerPrefs.GetInt ("saved_missiles", 0);
		if (temp_saved_missiles > last_saved_missile_count && rocket_launcher_obj != null) { 
			int total_remaining_rockets = temp_saved_missiles - last_saved_missile_count;
		} else if (rocket_launcher_obj != null) {
		}
	}
	public IEnumerator permit_to_fire() {
		yield return new WaitForSeconds (0.3f);
		can_fire = true;
	}
	public void show_ads() {
		// Only runs when an ads object was found in Start or remove_ads; otherwise neither the
		// counter nor the ad changes.
		if (ads_obj != null ) {
			ads_counter++;
				ads_obj.SendMessage ("start_ad");
		}
	}

	public IEnumerator check_is_heyzap_avail() {
		// Waits for the level_success effect like show_reward. Because rate_us_iterator starts at
		// 1, the first call makes it 2 and takes the last branch. On odd calls the rate prompt
		// comes first, then the share prompt, each only until its PlayerPrefs flag is 1.
		while (!level_success.is_effect_completed) {
			yield return null;
		}
		rate_us_iterator++;
		if ((PlayerPrefs.GetInt ("rate_us_propmt", 0) == 0) // values are either 0 or 1, 1 means already prompted user
			&& ( rate_us_iterator % 2 == 1)) {
			should_show_rate_us = true;
			rate_us_panel.SetActive (true);
		} else  if ((PlayerPrefs.GetInt ("share_us_propmt", 0) == 0) // values are either 0 or 1, 1 means already prompted user
			&& ( rate_us_iterator % 2 == 1)) {
			show_ads ();
			should_show_rate_us = false;
			rate_us_panel.SetActive (false);
			share_us_panel.SetActive (true);
		} else {
			rate_us_panel.SetActive (false);
			share_us_panel.SetActive (false);
			if (level_no != 1) {
				show_ads ();
			}
		}
	}
	public void added_coins_panel_ok_button() {
		added_coins_panel.SetActive (false);
	}
	/// <summary>
	/// Banks total_coins a second time and then shows the doubled amount. Example: 49 coins adds 49
	/// more and displays 98.
	/// </summary>
	public void reward_video_add_coins() {
		int current_total_coins = PlayerPrefs.GetInt ("total_coins");
		current_total_coins = current_total_coins + total_coins;
		PlayerPrefs.SetInt ("total_coins",current_total_coins);
		doubled_panel.SetActive (true);
		total_coins = total_coins + total_coins;
		double_coins_text.text =  total_coins.ToString();
		game_end_total_coins.text = total_coins.ToString ();
	}
	public void share_add_coins() {
		int current_total_coins = PlayerPrefs.GetInt ("total_coins");
		current_total_coins = current_total_coins + 100;
		PlayerPrefs.SetInt ("total_coins",current_total_coins);
		total_coins = total_coins + 100;
		game_end_total_coins.text = total_coins.ToString ();
	}
	public void share_game() {
		Share obj = FindObjectOfType (typeof(Share)) as Share;
		obj.share_game();
		share_add_coins ();
		// Marks the share prompt as done, so check_is_heyzap_avail no longer offers it; the
		// 100-coin bonus is added just before.
		PlayerPrefs.SetInt ("share_us_propmt",1);
		share_us_panel.SetActive (false);
		share_added_coins.SetActive (true);
	}
	public void simple_share() {
		Share obj = FindObjectOfType (typeof(Share)) as Share;
		obj.share_game();
	}
	public void share_close_btn() {
		share_us_panel.SetActive (false);
	}
	public void ok_pressed_doubled() {
		doubled_panel.SetActive (false);
	}
	public void ok_pressed_share_added_coins() {
		share_us_panel.SetActive (false);
		share_added_coins.SetActive (false);
	}
	public void open_nec_panel() {
		nec_panel.SetActive (true);
		nec_panel.SendMessage ("set_prev_panel", store_panel);
		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
			GameObject.FindGameObjectWithTag ("interactive_sound").GetComponent<interactive_sound_player> ().click_sound ();
		}
	}
	public void remove_ads() {
		// Looks up the ads object again when Start did not find one.
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("buy_remove_ads");
		}
	}
	public void fb_pressed() {
	}
	public void check_again_remaining_targets() {
		// Re-runs the single-player target check after 0.1 s.
		Invoke ("check_targets_remain",0.1f);
	}

	#region Battle Code

	public void battle_Leave_btn_pressed() {
		battle_leave_panel.SetActive(true);
	}
	public void keep_playing_btn_pressed() {
		battle_leave_panel.SetActive(false);

	}
	public void leave_btn_pressed() {

		// Stops the AI and clears the static turn counter before going to the menu, so a later
		// battle starts again at turn 0.
		ai_manager_script.enabled = false;
		MouseLook_AI.is_over = true;
		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
			GameObject.FindGameObjectWithTag ("interactive_sound").GetComponent<interactive_sound_player> ().click_sound ();
		}
		remain_round = 0;
		Time.timeScale = 1;
		loading_obj.SetActive(true);
		loading_obj.SendMessage ("start_loading","main_menu");
	}

	public void battle_play_again() {
		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
			GameObject.FindGameObjectWithTag ("interactive_sound").GetComponent<interactive_sound_player> ().click_sound ();
		}
		golden_effect_controller.current_score = 0;
		// Sets the stored mode back to battle, since battle_is_ended switched it to 0, and resets
		// the turn counter before the reload.
		game_data.Instance.set_gameMode (1);
		remain_round = 0;
		Time.timeScale = 1;
		loading_obj.SetActive(true);
		loading_obj.SendMessage ("start_loading_loaded");
	}
	#endregion
}
