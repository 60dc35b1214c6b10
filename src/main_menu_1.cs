/*
 * Drives the main menu scene. Start seeds default saved values, then either restores the player
 * profile or begins the first-run flow, restores the mute toggles, and picks the opening panel.
 * The public methods are UI button handlers: they swap which panels are active, notify the
 * tutorial manager, banner and camera through SendMessage, and persist choices in PlayerPrefs.
 * Mission and level choices are combined into GameManager.level_no. After main_menu_panel changes,
 * check_header_close_btn must be called to re-sync the header close button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class main_menu_1 : MonoBehaviour {

	public GameObject banner_panel;
	/// <summary>
	/// Replaced in Start by the saved levels_unlocked value, which is seeded to 0 when absent.
	/// </summary>
	int levels_unlocked = 1;
	/// <summary>
	/// Number of levels per mission. It is static so that level_btn_pressed can offset level
	/// numbers and mission_sel_locking.cal_stars can read that many digits per star string.
	/// </summary>
	public static int levels_in_mission = 15;
	/// <summary>
	/// Zero-based mission set in mission_btn_pressed, where button 1 maps to mission 0.
	/// </summary>
	public static int mission_no;
	int rank_cond_num = 8;

	/// <summary>
	/// Mirrors the saved Music preference, where the stored string yes means muted.
	/// </summary>
	bool isMusicMute;
	bool isSoundMute;
	public GameObject get_info_panel;
	public GameObject level_selection_panel;
	public GameObject setting_menu_panel;
	public GameObject main_menu_panel;
	public GameObject mission_selection_panel;
	public GameObject Weapon_Selection;
	public GameObject Weapon_Upgarde_panel;
	public GameObject rate_us_panel;
	public GameObject adv_panel;
	public GameObject languages_panel;
	public GameObject share_panel;
	public GameObject header_panel;
	public GameObject store_panel;
	public GameObject store_panel_play;
	public GameObject nec_panel;
	public GameObject dummy_player;
	public GameObject header_close_btn;
	public GameObject loading_panel;
	public GameObject play_Button;
	public GameObject tutorials;

	/// <summary>
	/// For this array and music_buttons, index 0 is shown when unmuted and index 1 when muted.
	/// Start hides both and then enables exactly one.
	/// </summary>
	public GameObject[] sound_buttons = new GameObject[2] ; 		// no and off
	public GameObject[] music_buttons = new GameObject[2] ; 		// no and off


	int level_no;
	GameObject ads_obj;
	/// <summary>
	/// Set only on the launch that first writes the first_time key. It keeps Start from showing
	/// adv_panel before the language and info panels have run.
	/// </summary>
	bool first_time;
	bool info_first_time;

	public GameObject env_obj;

	/// <summary>
	/// Hidden by most navigation and external-link handlers; none of the methods here turn them
	/// back on.
	/// </summary>
	public GameObject[] objs_to_disable;

	public Sprite[] avatar;
	public Text player_name; 
	public Text player_continent; 
	public Image player_image; 
	public Text player_rank;
	public Image rank_bar;

	/// <summary>
	/// Last level button tinted green. It is reset to white when another level is picked or the
	/// level screen is left.
	/// </summary>
	GameObject pre_btn;


	void Awake () {	
	}

	void Start () {

		// Tells the banner a new screen is showing. DontRequireReceiver makes the call quietly do
		// nothing when no script on the banner handles screen_change, and most handlers below
		// repeat it.
		banner_panel.SetActive (true);
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);

		// The play button stays hidden until level_btn_pressed picks a level.
		play_Button.SetActive (false);
		foreach (GameObject go in sound_buttons) {     
			go.SetActive (false);
		}
		foreach (GameObject go in music_buttons) {   	  
			go.SetActive (false);
		}

		// Defaults must exist before anything below reads them, including the star strings that
		// mission_sel_locking parses.
		set_player_prefs ();


		// The first_time key is written at once, so this branch runs on one launch per save. The
		// profile is filled later through language_selection_panel and back_from_info.
		if (!PlayerPrefs.HasKey ("first_time") ) {
			PlayerPrefs.SetInt ("first_time" , 1 );

			languages_panel.SetActive (true);
			first_time = true;
		} else {
			player_name.text = PlayerPrefs.GetString ("name");
			// Uses the avatar index saved by back_from_info.
			player_image.sprite = avatar [PlayerPrefs.GetInt ("Avatar_num")];
			player_continent.text =PlayerPrefs.GetString("continent");
			player_rank.text= PlayerPrefs.GetInt ("current_rank").ToString();

			// Copies the restored profile into the game_data singleton for use outside this menu.
			game_data.Instance.set_mplayer_image(player_image.sprite);
			game_data.Instance.set_mplayer_name(player_name.text);
			game_data.Instance.set_mplayer_continent(player_continent.text);

			// Saved rank progress goes straight to fillAmount, which Unity clamps to the range 0
			// to 1.
			float p = PlayerPrefs.GetFloat ("percentage");
			rank_bar.fillAmount = p;


			main_menu_panel.SetActive (true);
			header_panel.SetActive (true);
			check_header_close_btn ();
		}

		// music and audio checks
		if (PlayerPrefs.GetString ("Music") == "yes") {    // option to mute the sound
			// A stored yes means muted, so the off button at index 1 is shown.
			isMusicMute = true;
			music_buttons[1].SetActive(true);
		} else {
			isMusicMute = false;    // so music can play
			music_buttons[0].SetActive(true);
		}

		if (PlayerPrefs.GetString ("Audio") == "yes") {
			isSoundMute = true;
			sound_buttons[1].SetActive (true);
		} else {
			isSoundMute = false;
			sound_buttons[0].SetActive (true);
		}
		// music and audio checks

		if(!PlayerPrefs.HasKey("levels_unlocked")){
			PlayerPrefs.SetInt("levels_unlocked",0);
		}

		// The ads object is optional; show_ads, show_ads_dev and remove_ads all check ads_obj for
		// null before using it.
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");

		// Static flag that sends this menu straight to level selection. It is cleared here so the
		// next load opens normally. check_header_close_btn runs after main_menu_panel is hidden so
		// that the close button is hidden too.
		if (GameManager1.make_level_selection) {
			GameManager1.make_level_selection = false;
			main_menu_panel.SetActive (false);
			check_header_close_btn ();

			if (read_date.dev_release) {
				show_ads_dev (); 
			}

			level_selection_panel.SetActive (true);
		} else if (!first_time) {
			adv_panel.SetActive (true);
		}


		if (env_obj != null) {
			env_obj.SetActive (true);
		}
		// Keeps the screen awake and locks landscape orientation for the session.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	/// <summary>
	/// The close button mirrors whether main_menu_panel is active, so callers invoke this after
	/// changing that panel, not before.
	/// </summary>
	public void check_header_close_btn(){
		if (main_menu_panel.activeInHierarchy) {
			header_close_btn.SetActive (true);
		} else {
			header_close_btn.SetActive (false);
		}
	}

	/// <summary>
	/// Starts the campaign path by setting single mode and showing mission selection. The tutorial
	/// manager gets Campaign_Btn only while a tutorial runs, and the lookup by tag expects that
	/// object to exist then.
	/// </summary>
	public void play_btn_presssed(){
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
			if (tut_manager_for_main_menu.is_tut_running) {
				GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("Campaign_Btn");
			}
	
			// Single is the campaign, battle is head-to-head, as set by the two play buttons.
			game_data.Instance.set_gameMode ((int)gameMode.single);
			main_menu_panel.SetActive (false);
			adv_panel.SetActive (false);
			check_header_close_btn ();
			mission_selection_panel.SetActive (true);
			Camera.main.SendMessage ("Click");

			if (objs_to_disable.Length > 0) {
				foreach (GameObject go in objs_to_disable) {
					go.SetActive (false);
				}
			}
	}

	public void pvp_btn_presssed(){									// pvp btn for lobbies
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
			// Battle mode skips mission selection and opens weapon selection directly.
			game_data.Instance.set_gameMode ((int)gameMode.battle);

			main_menu_panel.SetActive (false);
			check_header_close_btn ();
			adv_panel.SetActive (false);
			Weapon_Selection.SetActive (true);
			Camera.main.SendMessage ("Click");
			if (objs_to_disable.Length > 0) {
				foreach (GameObject go in objs_to_disable) {
					go.SetActive (false);
				}
			}
	}

	public void setting_btn_pressed(){
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
			if (tut_manager_for_main_menu.is_tut_running) {
				GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("Setting_Btn_Menu");
			}
	
			main_menu_panel.SetActive (false);
			check_header_close_btn ();
			setting_menu_panel.SetActive (true);
			Camera.main.SendMessage ("Click");
			if (read_date.dev_release) {
				show_ads_dev (); 
			}
			if (objs_to_disable.Length > 0) {
				foreach (GameObject go in objs_to_disable) {
					go.SetActive (false);
				}
			}
	}

	/// <summary>
	/// Shows share_panel instead of quitting; only close_main_menu_pressed calls Application.Quit.
	/// </summary>
	public void exit(){
		main_menu_panel.SetActive (false);
		share_panel.SetActive (true);
		Camera.main.SendMessage ("Click2");
	}

	public void rate_us_btn_pressed(){
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
			check_header_close_btn ();
			Application.OpenURL (links.rate_us_link);
			Camera.main.SendMessage ("Click");
			if (objs_to_disable.Length > 0) {
				foreach (GameObject go in objs_to_disable) {
					go.SetActive (false);
				}
			}
	}
	public void more_game_pressed(){
		Application.OpenURL (links.more_games_link);
		Camera.main.SendMessage ("Click");
		if (objs_to_disable.Length > 0) {
			foreach (GameObject go in objs_to_disable) {
				go.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Button 0 starts level 0 directly through the loading panel, with the header hidden. Any
	/// other button n selects mission n-1 and opens level selection with an ad. For example, button
	/// 3 sets mission_no to 2.
	/// </summary>
	public void mission_btn_pressed(int button_no){
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
		if (button_no == 0) {
			if (tut_manager_for_main_menu.is_tut_running) {
				GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("mission_Btn");
			}
			GameManager.level_no = 0;
			loading_panel.SetActive (true);
			header_panel.SetActive (false);
			loading_panel.SendMessage ("start_loading", "1");

		} else {
			mission_no = button_no-1;

			mission_selection_panel.SetActive (false);
			level_selection_panel.SetActive (true);
			show_ads ();
		}
		Camera.main.SendMessage ("Click");
	}

	public void back_of_mission_pressed(){
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);

		main_menu_panel.SetActive (true);
		check_header_close_btn ();
		adv_panel.SetActive (true);

		mission_selection_panel.SetActive (false);
		Camera.main.SendMessage ("Click2");
	}

	public void arsenal_btn_pressed(){
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
		if (tut_manager_for_main_menu.is_tut_running) {
			GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("arsenal_btn_pressed");
		}

		main_menu_panel.SetActive (false);
		Weapon_Selection.SetActive (true);

		header_panel.SetActive (true);
		check_header_close_btn ();
		Camera.main.SendMessage ("Click");
		if (objs_to_disable.Length > 0) {
			foreach (GameObject go in objs_to_disable) {
				go.SetActive (false);
			}
		}
	}



	/// <summary>
	/// Converts a level index within the current mission to a global one. For example,
	/// level_no_pressed 4 in mission_no 2 gives 4 + 2 * 15 = 34, which is written to
	/// GameManager.level_no. The pressed button is read from EventSystem.current, so this must come
	/// from a UI click that selects it.
	/// </summary>
	public void level_btn_pressed(int level_no_pressed){
		if (pre_btn != null) {
			pre_btn.GetComponent<Image> ().color = Color.white;
		}
		GameObject clicked_btn = EventSystem.current.currentSelectedGameObject;
		clicked_btn.GetComponent<Image> ().color = Color.green;
		pre_btn = clicked_btn;

		level_no = level_no_pressed;
		level_no = level_no + mission_no * levels_in_mission;
		GameManager.level_no = level_no;

		// Play becomes available only once a level is chosen.
		play_Button.SetActive (true);
		Camera.main.SendMessage ("Click");
	}


	/// <summary>
	/// Clears the highlight but leaves GameManager.level_no and play_Button as they were.
	/// </summary>
	public void back_of_level_selection_pressed(){
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
		if (pre_btn != null) {
			pre_btn.GetComponent<Image> ().color = Color.white;
		}
		GameObject clicked_btn = EventSystem.current.currentSelectedGameObject;

		level_selection_panel.SetActive(false);
		check_header_close_btn ();
		mission_selection_panel.SetActive (true);
		Camera.main.SendMessage ("Click2");
	}


	// common to all
	public void music_clicked_on(GameObject button_clicked){
		// All four toggles follow one pattern: hide both buttons, show the one for the new state,
		// store the string (no means unmuted, yes means muted), and copy the flag to
		// GameManager1's static field.
		if (tut_manager_for_main_menu.is_tut_running) {
			GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("Setting_Sound_Clicked");
		}
		foreach (GameObject go in music_buttons) {   	  
			go.SetActive (false);
		}
		Camera.main.SendMessage ("Click");

		isMusicMute = false;
		music_buttons [0].SetActive (true);


		PlayerPrefs.SetString ("Music", "no");
 
		GameManager1.isMusicMute = isMusicMute;
	}

	public void music_clicked_off(GameObject button_clicked){
		if (tut_manager_for_main_menu.is_tut_running) {
			GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("Setting_Sound_Clicked");
		}
		foreach (GameObject go in music_buttons) {   	  
			go.SetActive (false);
		}
		Camera.main.SendMessage ("Click");

		isMusicMute = true;
		music_buttons [1].SetActive (true);
		
		PlayerPrefs.SetString ("Music", "yes");

		GameManager1.isMusicMute = isMusicMute;
	}

	public void sound_clicked_on(GameObject sound_btnClicked){
		if (tut_manager_for_main_menu.is_tut_running) {
			GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("Setting_Sound_Clicked");
		}
		foreach (GameObject go in sound_buttons) {     
			go.SetActive (false);
		}
		Camera.main.SendMessage ("Click");

		isSoundMute = false;
		sound_buttons [0].SetActive (true);

		PlayerPrefs.SetString ("Audio", "no");

		GameManager1.isSoundMute = isSoundMute;
	}

	public void sound_clicked_off(GameObject sound_btnClicked){
		if (tut_manager_for_main_menu.is_tut_running) {
			GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("Setting_Sound_Clicked");
		}
		foreach (GameObject go in sound_buttons) {     
			go.SetActive (false);
		}
		Camera.main.SendMessage ("Click");

		isSoundMute = true;
		sound_buttons [1].SetActive (true);

		PlayerPrefs.SetString ("Audio", "yes");

		GameManager1.isSoundMute = isSoundMute;
	}

	public void back_of_setting_pressed(){
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);

			if (tut_manager_for_main_menu.is_tut_running) {
				GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("back_btn_of_setting");
			}

			setting_menu_panel.SetActive (false);
			main_menu_panel.SetActive (true);
			check_header_close_btn ();
			Camera.main.SendMessage ("Click2");
	}

	/// <summary>
	/// show_ads and show_ads_dev only forward a message to the ads object, so without one they do
	/// nothing.
	/// </summary>
	public void show_ads(){
			if (ads_obj != null) {
				ads_obj.SendMessage ("start_ad");
			}
	}

	public void show_ads_dev(){
		if (ads_obj != null) {
			ads_obj.SendMessage ("start_ad_dev");
		}
	}

	public void open_more_games1(){
		Camera.main.SendMessage ("Click");
		Application.OpenURL (links.more_games_link1);
		if (objs_to_disable.Length > 0) {
			foreach (GameObject go in objs_to_disable) {
				go.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Saves the chosen language and pushes it to language_changer. The info_first_time key makes
	/// get_info_panel appear once; later language changes return straight to the main menu with its
	/// header.
	/// </summary>
	public void language_selection_panel(int lang_id){
		Camera.main.SendMessage ("Click");
		PlayerPrefs.SetInt ("language_selected", lang_id);
		language_changer.language_number = lang_id;
		languages_panel.SetActive (false);

			if (!PlayerPrefs.HasKey ("info_first_time") ) {
				PlayerPrefs.SetInt ("info_first_time" , 1 );
				info_first_time = true;
				get_info_panel.SetActive (true);
			} else {
				header_panel.SetActive (true);
				main_menu_panel.SetActive (true);
				check_header_close_btn ();
			}
	}

	public void back_from_info(){
		// Random.Range with int bounds excludes avatar.Length, so the index is always a valid
		// slot. Start restores the avatar from this saved index on later launches.
		int avatar_num = Random.Range (0, avatar.Length);
		PlayerPrefs.SetInt ("Avatar_num", avatar_num);

		game_data.Instance.set_mplayer_image (avatar [avatar_num]);
		player_name.text = game_data.Instance.mPlayer_name.ToString ();
		player_image.sprite = avatar [avatar_num];
		player_continent.text = game_data.Instance.mplayer_continent.ToString ();
		player_rank.text = game_data.Instance.mplayer_rank.ToString ();
		Camera.main.SendMessage ("Click");
		get_info_panel.SetActive (false);
		header_panel.SetActive (true);
		main_menu_panel.SetActive (true);
		check_header_close_btn ();
		// Ends the first-run flow by turning on the tutorials object.
		tutorials.SetActive (true);
	}

	/// <summary>
	/// Reopens the language panel. Once info_first_time is set, language_selection_panel routes
	/// back to the main menu.
	/// </summary>
	public void language_change(){
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
		Camera.main.SendMessage ("Click");
		languages_panel.SetActive (true);
		header_panel.SetActive (false);
		main_menu_panel.SetActive (false);
		check_header_close_btn ();
		if (objs_to_disable.Length > 0) {
			foreach (GameObject go in objs_to_disable) {
				go.SetActive (false);
			}
		}
	}

	public void share_game(){
		Camera.main.SendMessage ("Click");
		// Uses the first Share component found in the scene.
		Share s = FindObjectOfType (typeof(Share)) as Share;
		s.share_game ();
		if (objs_to_disable.Length > 0) {
			foreach (GameObject go in objs_to_disable) {
				go.SetActive (false);
			}
		}
	}

	public void close_main_menu_pressed(){
		Camera.main.SendMessage ("Click");
		Application.Quit ();
	}

	public void privacy_btn(){
		Camera.main.SendMessage ("Click");
		Application.OpenURL (links.privacy_link);
		if (objs_to_disable.Length > 0) {
			foreach (GameObject go in objs_to_disable) {
				go.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Writes a default only for a key that is missing, so existing progress is never overwritten.
	/// </summary>
	public void set_player_prefs(){
		/// level selction
		if (!PlayerPrefs.HasKey ("stars_value1")) {
			PlayerPrefs.SetString ("stars_value1", "00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000");
		}
		if (!PlayerPrefs.HasKey ("stars_value2")) {
			PlayerPrefs.SetString ("stars_value2", "00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000");
		}
		if (!PlayerPrefs.HasKey ("stars_value3")) {
			PlayerPrefs.SetString ("stars_value3", "00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000");
		}

		if (!PlayerPrefs.HasKey ("total_coins")) {
			PlayerPrefs.SetInt ("total_coins", 10);
		}

		if (!PlayerPrefs.HasKey ("air_strike_count")) {
			PlayerPrefs.SetInt ("air_strike_count", 2);
		}
		if (!PlayerPrefs.HasKey ("medic_pack_count")) {
			PlayerPrefs.SetInt ("medic_pack_count", 2);
		}

		if (!PlayerPrefs.HasKey ("armour_selected")) {
			PlayerPrefs.SetInt("armour_selected",-1);
		}
		if (!PlayerPrefs.HasKey ("armour_equipped")) {
			PlayerPrefs.SetInt ("armour_equipped", 0);
		}

		if (!PlayerPrefs.HasKey ("rate_us_propmt")) {
			PlayerPrefs.SetInt ("rate_us_propmt", 0);
		}

		if (!PlayerPrefs.HasKey ("tutorial")) {
			PlayerPrefs.SetInt ("tutorial", 0);
		}
	}

	/// <summary>
	/// Opens the store over the menu and reports each active panel to the object tagged store
	/// through prev_panel_rec. If several panels are active, a message is sent for each in this
	/// order. When nec_panel and the main menu are both open, nec_panel is closed and
	/// main_menu_panel is sent again.
	/// </summary>
	public void open_store_panel(){						// open time from menu
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
		Camera.main.SendMessage ("Click");
		adv_panel.SetActive (false);
		store_panel.SetActive(true);

		// Hidden directly rather than through check_header_close_btn, because main_menu_panel may
		// still be active under the store.
		header_close_btn.SetActive (false);
		if (main_menu_panel.activeInHierarchy) {
			dummy_player.SetActive (false);
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", main_menu_panel);
		}
		if (setting_menu_panel.activeInHierarchy){
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", setting_menu_panel);
		}
		if (Weapon_Selection.activeInHierarchy) {
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", Weapon_Selection);
		}
		if (mission_selection_panel.activeInHierarchy) {
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", mission_selection_panel);
		}
		if (level_selection_panel.activeInHierarchy){
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", level_selection_panel);
		}
		if (nec_panel.activeInHierarchy && main_menu_panel.activeInHierarchy) {
			nec_panel.SetActive(false);
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", main_menu_panel);
		}
	}
	/// <summary>
	/// Same panel reporting as open_store_panel, but it shows store_panel_play instead.
	/// </summary>
	public void open_store_panel_play(){						// open time from play
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
		header_close_btn.SetActive (false);
		Camera.main.SendMessage ("Click");
		adv_panel.SetActive (false);
		store_panel_play.SetActive(true);

		if (main_menu_panel.activeInHierarchy) {
			dummy_player.SetActive (false);
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", main_menu_panel);
		}
		if (setting_menu_panel.activeInHierarchy){
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", setting_menu_panel);
		}
		if (Weapon_Selection.activeInHierarchy) {
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", Weapon_Selection);
		}
		if (mission_selection_panel.activeInHierarchy) {
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", mission_selection_panel);
		}
		if (level_selection_panel.activeInHierarchy){
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", level_selection_panel);
		}
		if (nec_panel.activeInHierarchy && main_menu_panel.activeInHierarchy) {
			nec_panel.SetActive(false);
			GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", main_menu_panel);
		}
	}

	/// <summary>
	/// Looks up the ads object again if Start found none, then asks it to buy ad removal.
	/// </summary>
	public void remove_ads(){
		Camera.main.SendMessage ("Click");
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("buy_remove_ads");
		}
	}

	/// <summary>
	/// Opens nec_panel and reports each active panel to the object tagged nec through
	/// set_prev_panel, including the weapon upgrade panel and both store panels. The dummy player
	/// is hidden only when nec_panel is opened from the main menu.
	/// </summary>
	public void open_nec_panel(){
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
		if (tut_manager_for_main_menu.is_tut_running) {
			GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("weapon_Selection_Coin");
		}
		Camera.main.SendMessage ("Click");
		adv_panel.SetActive (false);
		nec_panel.SetActive(true);
		header_close_btn.SetActive (false);
		if (main_menu_panel.activeInHierarchy) {
			dummy_player.SetActive (false);
			GameObject.FindGameObjectWithTag ("nec").SendMessage ("set_prev_panel", main_menu_panel);
		}
		if (setting_menu_panel.activeInHierarchy){
			GameObject.FindGameObjectWithTag ("nec").SendMessage ("set_prev_panel", setting_menu_panel);
		}
		if (Weapon_Selection.activeInHierarchy) {
			GameObject.FindGameObjectWithTag ("nec").SendMessage ("set_prev_panel", Weapon_Selection);
		}
		if (Weapon_Upgarde_panel.activeInHierarchy){
			GameObject.FindGameObjectWithTag ("nec").SendMessage ("set_prev_panel", Weapon_Upgarde_panel);
		}
		if (mission_selection_panel.activeInHierarchy) {
			GameObject.FindGameObjectWithTag ("nec").SendMessage ("set_prev_panel", mission_selection_panel);
		}
		if (level_selection_panel.activeInHierarchy){
			GameObject.FindGameObjectWithTag ("nec").SendMessage ("set_prev_panel", level_selection_panel);
		}
		if (store_panel.activeInHierarchy) {
			GameObject.FindGameObjectWithTag ("nec").SendMessage ("set_prev_panel", store_panel);
		}
		if (store_panel_play.activeInHierarchy){
			GameObject.FindGameObjectWithTag ("nec").SendMessage ("set_prev_panel", store_panel_play);
		}
	}

	public void fb(){
		Application.OpenURL (links.fb_link);
	}


}
