using UnityEngine;
using UnityEngine.Advertisements;
#pragma warning disable 0618


/// <summary>
/// Toggles a weapon card between the equip and equipped buttons. The play button appears only for
/// the equipped weapon in first-person mode.
/// </summary>
public class equip_weapon_buttons : MonoBehaviour {

    public GameObject equip_btn_obj;
    public GameObject equiped_btn_obj;
    private int weapon_no;
    private int my_weapon_no = -1;

    //ist_person extra mod value 
    public GameObject play_button;

    void Start()
    {
        activate_equip_btn();
    }//start

    void Update()
    {
    }//update

    //if new weapon is equiped we dont need to change the button from equip
    //the new equip button on other weapons 
    void OnEnable() {
        activate_equip_btn();
    }//final onenable

    //show if equipped the button or make available to equip the weapon 
    public void activate_equip_btn() {
        
        // The weapon numbers are reread on every call, so enabling the card again reflects the
        // latest choice.
        get_weapons_number(); 
        if (weapon_no == my_weapon_no) {
            //enable the equiped btn , disable the equip btn 
            equiped_btn_obj.SetActive(true);
            equip_btn_obj.SetActive(false);

            //ist person mod enable the play button 
            if (game_data.Instance.get_gameMode() == GAMEMODES.IST_PERSON)
            {
                play_button.SetActive(true);
            }
            else
            {
                play_button.SetActive(false);
            }
        }
        else {
            //enable the equip btn , disable the equiped btn 
            equip_btn_obj.SetActive(true);
            equiped_btn_obj.SetActive(false);
            play_button.SetActive(false);
        }
    }//final 

    //on clicking on the equip button 
    public void btn_equip() {
        //enable the eqipped button 
        //registers the data in game_data script
        set_data_values();
        // The data is stored first, so the refresh reads the newly equipped weapon.
        activate_equip_btn();
        
        Camera.main.SendMessage("weapon_select_sound");

    }//final 

    //binary_write the values 
    public void set_data_values()
    {
        // This expects a weapon_selection object to be present in the scene.
        var selection = FindObjectOfType(typeof(weapon_selection)) as weapon_selection;
        selection.SendMessage("set_game_data_values");
    }//final 

    public void get_weapons_number() {
        weapon_no = game_data.Instance.get_ist_weapon_no();
        my_weapon_no = GetComponent<guns>().this_weapon_no;
    }//final

}//final class
