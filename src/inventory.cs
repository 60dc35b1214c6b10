/*
 * Drives one upgrade row of the weapon upgrade screen: a PlayerPrefs level stored under a
 * per-weapon key sets two fill bars, the price label and which blip objects show. The zoom, stab
 * and clip press handlers preview the next level by activating the following blip and flipping
 * Animator bools, and back_from_all either undoes that preview or settles it after a purchase.
 * upgrade_pressed parses the shown price, charges total_coins in PlayerPrefs, stores
 * next_invent_no as the new level and redraws. The three static flags are shared by every instance
 * and record which kind of preview is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class inventory : MonoBehaviour {

	public string inventory_name;

	public Text upgrade_price_text;

	public GameObject upgrade_btn;

	public GameObject not_enough_coinobj;
	
	public GameObject[] blips;
	
	public Image bar_image;
	
	public Image bar_image2;
	
	public int[] upgrade_prices;
	
	public int weapon_number=1;
	public int initial_value=1;
	public int final_value=3;



	/// <summary>
	/// PlayerPrefs key built in Awake; weapon_number 2 with inventory_name "zoom" gives
	/// "weapon_2_zoom".
	/// </summary>
	string weapon_name;
	/// <summary>
	/// Level that upgrade_pressed stores: one above the current level, or the current level itself
	/// once final_value is reached.
	/// </summary>
	int next_invent_no;
	/// <summary>
	/// Level read by activate_blips; the press and back handlers use it as the index of the shown
	/// blip, with current_item + 1 as the previewed one.
	/// </summary>
	int current_item;
	

	public  bool is_upgraded;
	
	
	bool upgrade;
	
	weapons_upgrade sel_obj;

	/// <summary>
	/// Static, so a press on one row is visible to every inventory instance until back_from_all
	/// clears it.
	/// </summary>
	public static bool is_zoom = false;
	public static bool is_stab = false;
	public static bool is_clip = false;
	
	void Awake()
	{
		string number = weapon_number.ToString ();
		
		weapon_name = "weapon_" + number + "_" + inventory_name;
	}
	
	void OnEnable()
	{
		// GameObject.Find only returns active objects, so the panel named here must be active when
		// this row is enabled, or GetComponent is called on null.
		sel_obj = GameObject.Find ("Weapon_Upgrade_panel").GetComponent<weapons_upgrade>();
		
		
		is_upgraded = false;
		
		upgrade_btn.SetActive (false);
		
		fill_bar ();
		
		activate_blips ();
	}
	
	public void fill_bar() {
		
		int current_value = PlayerPrefs.GetInt(weapon_name);
		
		bar_image.fillAmount = current_value * 0.25f;
		
		bar_image2.fillAmount = current_value * 0.25f;
		
		if (current_value < final_value) {
			
			if (!upgrade) {
				
			}
			
			// The label shows the price of the next level, so upgrade_prices needs an entry at
			// every index up to final_value; at level 1 it shows upgrade_prices[2].
			current_value=current_value+1;
			
			upgrade_price_text.text = upgrade_prices[current_value].ToString();
		} else {
			
			// At or above final_value there is nothing to buy, so the button stays hidden and the
			// label holds text instead of a price.
			is_upgraded = true;
			
			upgrade_btn.SetActive(false);
			
			upgrade_price_text.text = "UPGRADED";
		}
		
		next_invent_no = current_value;
		
	}
	
	public void activate_blips() {
		
		int current_value = PlayerPrefs.GetInt(weapon_name);
		
		current_item = PlayerPrefs.GetInt(weapon_name);
		
		if (blips != null) {
			// Index 0 is skipped, so blip i stands for level i. Example with four blips and level
			// 2: i=1 hides blips[1], i=2 shows blips[2] and sets its Animator bool, i=3 hides
			// blips[3].
			for (int i = 1; i < blips.Length; i++) {
				if (i <= current_value) {
					
					if (i == current_value) {
						
						blips [i].SetActive (true);
						
						// Level 1 blips keep their default pose; higher levels get the resting
						// pose for their inventory kind.
						if (current_value > 1) {
							
							if (inventory_name == "zoom") {
								blips [current_value].GetComponent<Animator> ().SetBool ("scope_down", true);
							} else if (inventory_name == "stabilizer") {
								blips [current_value].GetComponent<Animator> ().SetBool ("silencer_backward", true);
							} else if(inventory_name == "clipsize") {
								blips[current_value].GetComponent<Animator>().SetBool("clip_up",true);
							}
						}
					} else {
						// Reached only for i below current_value, so current_value - i runs from
						// current_value - 1 down to 1, hiding every lower blip.
						blips [current_value - i].SetActive (false);
					}
					
				} else {
					blips [i].SetActive (false);
				}
			}
		}
	}
	
	public void zoom_pressed() {
		
		Camera.main.SendMessage ("Click");
		
		// Hidden until back_from_all turns it on again, so the screen cannot be left with a
		// preview open.
		sel_obj.back_btn.SetActive (false);
		
		is_zoom = true;
		
		// Only when a higher blip exists; at the last blip the press sets the flag but shows no
		// preview.
		if (current_item < blips.Length-1) {
			
			upgrade_btn.SetActive (true);
			
			// The current blip animates up and the next one down into view, previewing the
			// upgrade.
			blips [current_item].GetComponent<Animator> ().SetBool ("scope_down", false);
			blips [current_item].GetComponent<Animator> ().SetBool ("scope_up", true);
			
			blips [current_item + 1].SetActive (true);
			
			blips [current_item + 1].GetComponent<Animator> ().SetBool ("scope_down", true);
			blips [current_item + 1].GetComponent<Animator> ().SetBool ("scope_up", false);
		}
		
	}
	
	public void stab_pressed() {
		
		Camera.main.SendMessage ("Click");
		
		sel_obj.back_btn.SetActive (false);
		
		is_stab = true;
		
		if (current_item < blips.Length-1) {
			
			upgrade_btn.SetActive (true);
			
			blips [current_item].GetComponent<Animator> ().SetBool ("silencer_backward", false);
			blips [current_item].GetComponent<Animator> ().SetBool ("silencer_forward", true);
			
			blips [current_item+1].SetActive (true);
			
			blips [current_item+1].GetComponent<Animator> ().SetBool ("silencer_backward", true);
			blips [current_item+1].GetComponent<Animator> ().SetBool ("silencer_forward", false);
			
		}
	}
	
	public void clip_pressed() {
		
		Camera.main.SendMessage ("Click");
		
		sel_obj.back_btn.SetActive (false);
		
		is_clip = true;
		
		
		if (current_item < blips.Length-1) {
			
			upgrade_btn.SetActive (true);
			
			
			blips[current_item].GetComponent<Animator>().SetBool("clip_down",true);
			blips[current_item].GetComponent<Animator>().SetBool("clip_up",false);
			
			blips[current_item + 1].SetActive(true);
			
			blips[current_item + 1].GetComponent<Animator>().SetBool("clip_down",false);
			blips[current_item + 1].GetComponent<Animator>().SetBool("clip_up",true);
			
		}
	}
	
	public void back_from_all() {
		
		Camera.main.SendMessage ("Click2");
		
		// After a purchase, activate_blips has already moved current_item to the new level, so
		// current_item - 1 is the blip that was showing before.
		if (upgrade) {
			
			if(is_zoom) {
				
				blips [current_item-1].GetComponent<Animator> ().SetBool ("scope_down", false);
				
			}else if(is_stab) {
				
				blips [current_item-1].GetComponent<Animator> ().SetBool ("silencer_backward", false);
				
			}else if(is_clip) {
				
				blips [current_item-1].GetComponent<Animator> ().SetBool ("clip_down", false);
				
			}
			
			upgrade=false;
			
		} else if (is_upgraded) {
			
			// Without a purchase, the row is at its top level and current_item is the only blip,
			// so it is returned to its resting pose.
			if (is_zoom) {
				
				blips [current_item].GetComponent<Animator> ().SetBool ("scope_up", false);
				blips [current_item].GetComponent<Animator> ().SetBool ("scope_down", true);
				
			} else if (is_stab) {
				
				blips [current_item].GetComponent<Animator> ().SetBool ("silencer_forward", false);
				blips [current_item].GetComponent<Animator> ().SetBool ("silencer_backward", true);
				
				
			}else if(is_clip) {
				
				blips [current_item].GetComponent<Animator> ().SetBool ("clip_up", false);
				blips [current_item].GetComponent<Animator> ().SetBool ("clip_down", true);
				
				
				
			}
			
		} else if (is_zoom) {
			
			// No purchase: the current blip returns to rest and the previewed one animates back
			// out.
			blips [current_item].GetComponent<Animator> ().SetBool ("scope_down", true);
			blips [current_item].GetComponent<Animator> ().SetBool ("scope_up", false);
			
			blips [current_item + 1].GetComponent<Animator> ().SetBool ("scope_down", false);
			blips [current_item + 1].GetComponent<Animator> ().SetBool ("scope_up", true);
			
			is_zoom = false;
			
		} else if (is_stab) {
			
			blips [current_item].GetComponent<Animator> ().SetBool ("silencer_backward", true);
			blips [current_item].GetComponent<Animator> ().SetBool ("silencer_forward", false);
			
			blips [current_item+1].GetComponent<Animator> ().SetBool ("silencer_backward", false);
			blips [current_item+1].GetComponent<Animator> ().SetBool ("silencer_forward", true);
			
			is_stab = false;
			
		}else if(is_clip) {
			
			blips [current_item].GetComponent<Animator> ().SetBool ("clip_down", false);
			blips [current_item].GetComponent<Animator> ().SetBool ("clip_up", true);
			
			blips [current_item+1].GetComponent<Animator> ().SetBool ("clip_down", true);
			blips [current_item+1].GetComponent<Animator> ().SetBool ("clip_up", false);
			
			is_clip = false;
		}
		
		// The preview is closed, whichever branch ran.
		is_zoom = is_stab = is_clip = false;
		
		// Matches the hide done by each press handler.
		sel_obj.back_btn.SetActive (true);
	}
	
	public void upgrade_pressed() {
		
		Camera.main.SendMessage ("weapon_select_sound");
		
		int total_coins = PlayerPrefs.GetInt ("total_coins", 0);
		
		// Hidden before the coin check, so a failed purchase also closes the offer.
		upgrade_btn.SetActive (false);
		
		int price_of_upgrade = 0;


		// The price is read back from the label fill_bar wrote, so it must hold digits; int.Parse
		// throws FormatException on other text such as "UPGRADED".
		price_of_upgrade=int.Parse (upgrade_price_text.text);
				
				
		
		if (total_coins >= price_of_upgrade) {
			
			// Set only when the purchase goes through, so back_from_all takes its upgrade branch
			// then and undoes the preview otherwise.
			upgrade = true;
			
			// The level is stored first because activate_blips and fill_bar both re-read it:
			// activate_blips updates current_item and the blips, and fill_bar sets the next price
			// and next_invent_no.
			PlayerPrefs.SetInt (weapon_name, next_invent_no);
			
			activate_blips ();
			
			fill_bar ();
			
			total_coins = total_coins-price_of_upgrade;
			
			PlayerPrefs.SetInt ("total_coins", total_coins);
			
			
			
			sel_obj.show_total_coins();
			
			
			
		}else {
			if(not_enough_coinobj!=null)
			{
				not_enough_coinobj.SetActive(true);
			}
		}
	}

}
