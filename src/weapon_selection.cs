/*
 * Runs the weapon selection screen: guns is indexed from 1 with slot 0 unused, and current_weapon
 * picks the one visible gun. On enable it shows the coin balance, activates the weapon stored in
 * game_data and copies that weapon's upgrade levels from PlayerPrefs into game_data. The next and
 * previous buttons cycle through 1 to total_weapons with wraparound, and buy_weapon spends coins
 * and makes the shown gun the selected one. The back, next and upgrade buttons switch panels and
 * notify a tutorial manager found by tag while is_tut_running is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapon_selection : MonoBehaviour {

	int current_weapon;
	public GameObject[] guns;
	
	public Text total_coins_text;
	public GameObject not_enough_coinobj;
	
	public GameObject main_menu_panel;
	
	public GameObject battle_UI;
	
	public GameObject weapons_upgrade_panel;
	
	int total_weapons = 4;
	
	public static bool is_weapon_selection = false;
	
	void Awake()
	{
		// Slot 0 of guns is unused, so five entries give four weapons.
		total_weapons = guns.Length-1;
	}
	
	void OnEnable()
	{
		show_total_coins ();
		
		activate_weapon ();
		
		set_game_data_values ();
	}
	
	public void activate_weapon(){
		
		int weapon_no = game_data.Instance.get_ist_weapon_no ();
		
		for (int i = 1; i <guns.Length; i++) {
			
			// A stored number outside 1 to total_weapons falls back to weapon 1.
			if(i == weapon_no || (i == 1 && (weapon_no < 1 || weapon_no >= guns.Length)))
			{
				if(i == weapon_no){
					guns[weapon_no].SetActive (true);
				}else{
					
					// Example with five guns and a stored 7: i=1 takes this branch, weapon_no
					// becomes 1, and no other index matches, so every other gun is turned off.
					weapon_no = 1;
					
					guns[weapon_no].SetActive (true);
					
					Debug.Log("guns number is wrongly selected");
				}
				
			}else{
				guns[i].SetActive (false);
			}
		}
		
		current_weapon = weapon_no;
		
		PlayerPrefs.SetInt ("current_weapon", current_weapon);
		
	}
	
	public void disable_all()
	{
		for (int i = 1; i < guns.Length; i++) {
			if(guns[i] != null)
			{
				guns[i].SetActive(false);
			}
		}
	}
	
	public void next_weapon_btn_click()
	{
		
		if (tut_manager_for_main_menu.is_tut_running) {
			
			GameObject.FindGameObjectWithTag("tut_manager_for_main_menu").SendMessage("Weapon_Selection_Right_Left");
			
		}
		
		// The shown gun is hidden before the index moves, so only one gun is ever active.
		guns [current_weapon].SetActive(false);
		
		current_weapon++;
		
		
		// With four weapons, Next from 4 gives 5, which wraps to 1.
		if(current_weapon > total_weapons)
		{
			current_weapon = 1;
		}
		
		guns [current_weapon].SetActive(true);
		
		Camera.main.SendMessage ("Click");
	}
	
	public void prev_weapon_btn_click()
	{
		
		if (tut_manager_for_main_menu.is_tut_running) {
			
			GameObject.FindGameObjectWithTag("tut_manager_for_main_menu").SendMessage("weapon_Selection_prev");
			
		}
		
		guns [current_weapon].SetActive(false);
		
		current_weapon--;
		
		// Prev from 1 gives 0, which wraps to total_weapons.
		if(current_weapon <= 0)
		{
			current_weapon = total_weapons;
		}
		
		guns [current_weapon].SetActive(true);
		
		Camera.main.SendMessage ("Click");
	}	
	
	public void show_total_coins()
	{
		
		int total_coins = PlayerPrefs.GetInt ("total_coins", 0);
		
		total_coins_text.text = total_coins.ToString ();
		
	}
	
	public void buy_weapon(Text coins_req)
	{
		// During the tutorial the press is only forwarded to the tutorial manager; no coins are
		// spent and nothing is unlocked.
		if (tut_manager_for_main_menu.is_tut_running) {
			
			GameObject.FindGameObjectWithTag("tut_manager_for_main_menu").SendMessage("Weapon_Selection_Buy_Pressed");
			
		}else{
			
			int total_coins = PlayerPrefs.GetInt("total_coins",0);
			
			int price_of_weapon = int.Parse(coins_req.text); 
			
			if(total_coins >= price_of_weapon)
			{
				PlayerPrefs.SetInt("weapons_unlocked_"+current_weapon.ToString(),1);
				
				PlayerPrefs.SetInt("current_weapon", current_weapon);

				// Must come before activate_weapon, which reads the weapon number back from
				// game_data to decide which gun to show.
				game_data.Instance.set_ist_weapon_no (current_weapon);
				
				disable_all();
				
				activate_weapon ();
				
				total_coins = total_coins - price_of_weapon;
				
				PlayerPrefs.SetInt("total_coins",total_coins);
				
				show_total_coins ();
				
			}else{
				
				if(not_enough_coinobj != null)
				{
					not_enough_coinobj.SetActive(true);
				}
			}
		}
		
		Camera.main.SendMessage ("Click");
	}

	public void set_game_data_values() {

		game_data.Instance.set_ist_weapon_no (current_weapon);

		// These keys follow the weapon_N_name pattern that inventory builds for clipsize,
		// stabilizer and zoom; PlayerPrefs.GetInt returns 0 for a key that was never set.
		game_data.Instance.ist_clip_size = PlayerPrefs.GetInt ("weapon_" + current_weapon.ToString() + "_clipsize");
		
		game_data.Instance.ist_damage = PlayerPrefs.GetInt ("weapon_" + current_weapon.ToString() + "_stabilizer");
		
		game_data.Instance.zoom = PlayerPrefs.GetInt ("weapon_" + current_weapon.ToString() + "_zoom");

	}

	public void next_pressed() {

		// Copies the selection into game_data before a battle can start from it.
		set_game_data_values ();

		if (game_data.Instance.get_gameMode () == (int)gameMode.battle) {
		
			battle_UI.GetComponent<Battle_UI> ().battle_btn_presssed ();
		
		}
		
		Camera.main.SendMessage ("Click");
	}
		
	public void back_pressed() {
		
		if (GameObject.FindGameObjectWithTag ("custom_banner") != null) {
			
			GameObject.FindGameObjectWithTag ("custom_banner").SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
		
		}
		
		if (tut_manager_for_main_menu.is_tut_running) 
		{
			
			GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("weapon_Selection_back");
		
		}
		
		// Leaving from battle mode also switches the mode back to single and reopens the menu
		// panels held by main_menu_1.
		if (game_data.Instance.get_gameMode () == (int)gameMode.battle) {
			
			gameObject.SetActive (false);
			
			game_data.Instance.set_gameMode ((int)gameMode.single);
			
			battle_UI.GetComponent<main_menu_1> ().main_menu_panel.SetActive (true);
			
			battle_UI.GetComponent<main_menu_1> ().header_panel.SetActive (true);
			
		} else {
			
			gameObject.SetActive (false);
			
			main_menu_panel.SetActive (true);
		}
		
		Camera.main.SendMessage ("Click2");
		
		// battle_UI must carry a main_menu_1 component in both modes, since this call runs after
		// either branch.
		battle_UI.GetComponent<main_menu_1> ().check_header_close_btn ();
	}
	
	public void rate_us_pressed() {
		
		Camera.main.SendMessage ("Click");
	
	}
	
	public void upgrade_btn_pressed(int weapon_num) {
		
		if (GameObject.FindGameObjectWithTag ("custom_banner") != null) {
			
			GameObject.FindGameObjectWithTag ("custom_banner").SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
		
		}
		
		
		
		if (tut_manager_for_main_menu.is_tut_running) {
			
			GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("weapon_Upgrade_panel");
		
		}
		
		// Static handoff that the upgrade panel can read once it is enabled.
		GameManager.weapon_upgrade_no = weapon_num;
		
		gameObject.SetActive (false);
		
		weapons_upgrade_panel.SetActive (true);
		
		Camera.main.SendMessage ("Click");
	}
	
}
