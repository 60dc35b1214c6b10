/*
 * Runs a one-time main-menu tutorial as a chain of highlight objects, where each button handler
 * hides the current step and shows the next. Progress is kept in the PlayerPrefs key "Tut_Done":
 * it stays 0 until the last step, which sets it to 1, and after that Start disables the whole
 * manager. The static is_tut_running flag is set true when the walkthrough starts and false when
 * it is skipped or finished. The handlers must fire in order, since each toggles only its own pair
 * of objects and none checks which step is currently shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class tut_manager_for_main_menu : MonoBehaviour
{
    public GameObject first_Screeen;
    public GameObject main_Menu_Games_Btn;
    public GameObject main_Menu_Share_Btn;
    public GameObject main_Menu_RateUs_Btn;
    public GameObject main_menu_tut_settings_btn;
    public GameObject setting_Sound_Btn;
    public GameObject setting_back_btn;
    public GameObject weapon_selection_panel;
    public GameObject weapon_Selection_Right_Left_Btn;
    public GameObject weapon_Selection_buy_btn;
    public GameObject weapon_Selection_coins_Btn;
    public GameObject weapon_Selection_coins_Back;
    public GameObject not_Coins_panel;
    public GameObject weapon_Selection_Unlocked_weapon;
    public GameObject weapon_upgrade_panel;
    public GameObject weapon_upgrade_back;
    public GameObject weapon_selection_back;
    public GameObject campaign_btn;
    public GameObject mission_Selection_Btn;

    public static bool is_tut_running = false;
        private void Awake()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        // On first launch the key is created as 0, so the tutorial runs.
        if (!PlayerPrefs.HasKey("Tut_Done"))
        {
            PlayerPrefs.SetInt("Tut_Done", 0);
        }

        if (PlayerPrefs.GetInt("Tut_Done")==1)
        {
            tut_manager_for_main_menu.is_tut_running = false;

            // The early return skips showing first_Screeen for players who already finished the
            // tutorial.
            gameObject.SetActive(false);
            
            return;

        }
        tut_manager_for_main_menu.is_tut_running = true;


        // Only the first step is shown here; each later step appears through the handler of the
        // step before it.
        first_Screeen.SetActive(true);
        
        
    }
    public void first_Screen_Clicked()
    {
        first_Screeen.SetActive(false);
        main_menu_tut_settings_btn.SetActive(true);
    }
    public void Setting_Btn_Menu()
    {
        main_menu_tut_settings_btn.SetActive(false);
        setting_Sound_Btn.SetActive(true);
    }
    public void Setting_Sound_Clicked()
    {
        setting_Sound_Btn.SetActive(false);
        setting_back_btn.SetActive(true);
    }
    public void back_btn_of_setting()
    {
        setting_back_btn.SetActive(false);
        weapon_selection_panel.SetActive(true);
    }
    public void arsenal_btn_pressed()
    {
        weapon_selection_panel.SetActive(false);
        weapon_Selection_Right_Left_Btn.SetActive(true);
    }
    public void Weapon_Selection_Right_Left()
    {
        weapon_Selection_Right_Left_Btn.SetActive(false);
        weapon_Selection_buy_btn.SetActive(true);
    }
    public void Weapon_Selection_Buy_Pressed()
    {
        weapon_Selection_buy_btn.SetActive(false);
        not_Coins_panel.SetActive(true);
    }
    /// <summary>
    /// After buying, the chain runs: not_Coins_panel, coins button, coins back, unlocked weapon,
    /// upgrade panel, upgrade back, selection back, campaign, mission.
    /// </summary>
    public  void back_to_Unlocked_weapon()
    {
        not_Coins_panel.SetActive(false);
        weapon_Selection_coins_Btn.SetActive(true);
    }
    public void weapon_Selection_Coin()
    {
        weapon_Selection_coins_Btn.SetActive(false);
        weapon_Selection_coins_Back.SetActive(true);
    }
    public void weapon_Selection_unlocked_weapon()
    {
        weapon_Selection_coins_Back.SetActive(false);
        weapon_Selection_Unlocked_weapon.SetActive(true);
    }
    public void weapon_Selection_prev()
    {
        weapon_Selection_Unlocked_weapon.SetActive(false);
        weapon_upgrade_panel.SetActive(true);
    }
    public void weapon_Upgrade_panel()
    {
        weapon_upgrade_panel.SetActive(false);
        weapon_upgrade_back.SetActive(true);
    }
    public void weapon_upgarde_back()
    {
        weapon_upgrade_back.SetActive(false);
        weapon_selection_back.SetActive(true);
    }
    public void weapon_Selection_back()
    {
        weapon_selection_back.SetActive(false);
        campaign_btn.SetActive(true);
    }
    public void Campaign_Btn()
    {
        campaign_btn.SetActive(false);
        mission_Selection_Btn.SetActive(true);
    }
    public void mission_Btn()
    {
        // Last step: it hides mission_Selection_Btn and sets Tut_Done to 1, so Start deactivates
        // the manager on later runs; nothing new is shown and this object stays active for now.
        mission_Selection_Btn.SetActive(false);
        tut_manager_for_main_menu.is_tut_running = false;
        PlayerPrefs.SetInt("Tut_Done", 1);
    }

}
