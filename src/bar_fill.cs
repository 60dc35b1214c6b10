/*
 * Seeds a PlayerPrefs level for one weapon and inventory pair on Awake if absent, and each time
 * the object is enabled shows it as a bar fill and copies it into game_data's clip size.
 */
using UnityEngine;
using UnityEngine.UI;


public class bar_fill : MonoBehaviour {

	public string inventory_name;
	public Image bar_image;
	string weapon_name;
	public int weapon_number = 1;
	public int initial_value = 1;
	public int final_value = 3;
	
	
	void Awake() {
		string number = weapon_number.ToString();
		weapon_name = "weapon_"+number+"_"+inventory_name;
		set_player_prefs ();
	}	
	void Start () {
	}
	
	void OnEnable()
	{
		fill_bar ();
	}
	
	public void set_player_prefs() {
		if (!PlayerPrefs.HasKey (weapon_name)) {
			PlayerPrefs.SetInt (weapon_name, initial_value);
		}
	}

	public void fill_bar() {
		
		int current_value = PlayerPrefs.GetInt (weapon_name);
		
		game_data.Instance.ist_clip_size = current_value;
		
		// Each level fills a quarter of the bar, so level 3 shows 0.75.
		bar_image.fillAmount = current_value * 0.25f;
		
		if (current_value < final_value) {
			current_value++;
		}
		
	}

}
