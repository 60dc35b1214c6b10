/*
 * Drives the weapon upgrade screen. Enabling it shows the quad backdrop, switches the canvas to
 * overlay, shows the gun numbered by GameManager.weapon_upgrade_no and turns on the UI camera
 * mover. back_pressed reverses these steps, returning to the main menu in battle mode or to the
 * weapon selection panel otherwise. The coin display reads the saved "total_coins" value.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapons_upgrade : MonoBehaviour {

    public static bool is_weapon_selection = false;

    private int current_weapon;
    public GameObject back_btn;
    public Text total_coins_text;
    public GameObject quad;
    public GameObject[] guns;
    public Canvas m_canvas;
    public GameObject battle_UI;
    public GameObject weapons_selection_panel;

    void OnEnable()
    {
		quad.SetActive (true);
		m_canvas.renderMode = RenderMode.ScreenSpaceOverlay;
        activate_weapon(GameManager.weapon_upgrade_no);
    }

    public void activate_weapon(int num)
    {
        // Only the gun at index num is shown and the rest are hidden; a num outside the array
        // leaves every gun hidden.
        for( int i=0;i<guns.Length;i++)
        {
            if(i==num)
            {
                if (num < guns.Length)
                    guns[num].SetActive(true);
                else
                {
                    num = 1;
                    guns[num].SetActive(true);
                    Debug.Log("guns number is wrongly selected");
                }
            }
            else
            {
                guns[i].SetActive(false);
            }
        }
        current_weapon = num;
        // Outside battle mode, back_pressed turns this camera mover off again.
        GameObject.Find("UI_Camera").GetComponent<moveCamera>().enabled = true;
    }

    public void show_total_coins()
    {
        // A missing key reads as 0 coins.
        int t_Coins = PlayerPrefs.GetInt("total_coins", 0);
        total_coins_text.text = t_Coins.ToString();
    }

	public void disable_all()
	{
		// Starts at 1, so guns[0] is left as it is.
		for(int i=1; i<guns.Length; i++)
		{
            if (guns[i] != null)
            {
                guns[i].SetActive(false);
            }
        }
	}

    public void back_pressed()
    {
        // Asks any visible banner for a new random pick; DontRequireReceiver avoids an error if
        // nothing handles the message.
        if (GameObject.FindGameObjectWithTag("custom_banner") != null)
        {
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        }
        // While the main menu tutorial runs, the tutorial object is told that the player left the
        // upgrade screen.
        if (tut_manager_for_main_menu.is_tut_running == true)
            GameObject.FindGameObjectWithTag("tut_manager_for_main_menu").SendMessage("weapon_upgarde_back");
       
        disable_all();
        // Battle mode returns to the main menu panels. Any other mode returns to weapon selection and
        // stops the camera mover.
        if (game_data.Instance.get_gameMode() == (int)gameMode.battle)
        {
            this.gameObject.SetActive(false);
            battle_UI.GetComponent<main_menu_1>().main_menu_panel.SetActive(true);
            battle_UI.GetComponent<main_menu_1>().header_panel.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
            GameObject.Find("UI_Camera").GetComponent<moveCamera>().enabled = false;
            weapons_selection_panel.SetActive(true);
        }
        // The steps from here run in both modes: the click message, the header close-button check,
        // hiding the backdrop and returning the canvas to camera space, undoing what OnEnable set.
        Camera.main.SendMessage("Click2");
        battle_UI.GetComponent<main_menu_1>().check_header_close_btn();
        quad.SetActive(false);
		m_canvas.renderMode = RenderMode.ScreenSpaceCamera;
    }
}
