/*
 * Drives a coin shop panel. assign_values fills each pack's coin and price labels from the
 * inspector arrays and asks the object tagged ads_obj for coin values. Each buy_coins_pack_*
 * button plays a coin effect and sound, then passes this object and a buy_cash_pack_N message to
 * ads_obj. ok_pressed closes the panel. set_prev_panel must be called before ok_pressed, because
 * ok_pressed reads prev_panel to decide whether the main menu extras come back.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class nec_selection : MonoBehaviour {

    public GameObject adv_panel;
    public GameObject main_menu_panel;
    public GameObject header_close_btn;
    public GameObject coin_add_effect;

    public GameObject dummy_player;

    /// <summary>
    /// Coin amount shown for each pack. Index i fills pack_coins_text_fields[i], so this array
    /// needs at least as many entries as that label array.
    /// </summary>
    public int[] coins_count;
    /// <summary>
    /// Price text shown for each pack. It is paired by index with pack_price_text_fields and needs
    /// at least as many entries.
    /// </summary>
    public string[] buy_prices;
    public Text[] pack_coins_text_fields;
    public Text[] pack_price_text_fields;

    public static int pack_one_coins;


    /// <summary>
    /// The panel this one was opened from, set only through set_prev_panel. ok_pressed dereferences
    /// it without a null check.
    /// </summary>
    private GameObject prev_panel;
    /// <summary>
    /// Cached object tagged ads_obj. assign_values and every buy method look it up again while it
    /// is null, so an ads object that appears later is still found.
    /// </summary>
    private GameObject ads_obj;


    void Start()
    {
        assign_values();
        ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
    }



    /// <summary>
    /// assign_values runs in both Awake and Start, so the labels are written and
    /// get_values_of_coins is sent twice as the panel starts. The second send can reach an ads
    /// object that only appeared after Awake.
    /// </summary>
    void Awake()
    {
        assign_values();
    }





    /// <summary>
    /// Plays the click sound through the main camera when one exists and falls back to the
    /// interactive_sound object otherwise. It then hides this panel in every case. The dummy player
    /// and header close button are re-enabled only when prev_panel is active and has the same name
    /// as main_menu_panel.
    /// </summary>
    public void ok_pressed()
    {
        if ( GameObject.FindGameObjectWithTag("custom_banner") != null )
        {
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        }

        // During the main-menu tutorial, the tutorial manager is told a weapon was unlocked. This
        // SendMessage requires a receiver, so the tagged object must have that method.
        if ( tut_manager_for_main_menu.is_tut_running )
        {
            GameObject.FindGameObjectWithTag("tut_manager_for_main_menu").SendMessage("weapon_Selection_unlocked_weapon");
        }

        if ( Camera.main )
        {
            Camera.main.SendMessage("Click2");
        }
        else if ( ( GameObject.FindGameObjectWithTag("interactive_sound") != null ) )
        {
            GameObject.FindGameObjectWithTag("interactive_sound").GetComponent<interactive_sound_player>().click_sound2();
        }

        // Names are compared rather than references, so any active panel with the main menu's name
        // passes this check.
        if ( prev_panel.activeInHierarchy  &&  prev_panel.name == main_menu_panel.name )
        {            
            if ( dummy_player != null )
            {
                dummy_player.SetActive(true);
            }
        
            if ( header_close_btn != null )
            {
                header_close_btn.SetActive(true);
            }

            gameObject.SetActive(false);
        } else {
            gameObject.SetActive(false);
        }
    }


    public void set_prev_panel(GameObject setter_obj)
    {
        prev_panel = setter_obj;
    }


    /// <summary>
    /// Every buy method follows this pattern. It shows the coin effect, schedules off_animation one
    /// second later and plays the coin sound. It then sends this object as the callback before the
    /// pack request, so ads_obj already holds it when buy_cash_pack_1 arrives.
    /// </summary>
    public void buy_coins_pack_one()
    {
        coin_add_effect.SetActive(true);
        // Invoke finds the method by its string name, so renaming off_animation stops the effect
        // from being hidden.
        Invoke("off_animation", 1.0f);

        if ( Camera.main )
        {
            Camera.main.SendMessage("Coin");
        }
        else if ( ( GameObject.FindGameObjectWithTag("interactive_sound") != null ) )
        {
            GameObject.FindGameObjectWithTag("interactive_sound").GetComponent<interactive_sound_player>().Coin();
        }

        Debug.Log("pack one");

        // The lookup is retried here in case the ads object did not exist earlier. If it is still
        // missing, the purchase request is skipped, although the effect and sound have already
        // played.
        if ( ads_obj == null )
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if ( ads_obj != null )
        {
            ads_obj.SendMessage("get_callback_gameobject", gameObject);
            ads_obj.SendMessage("buy_cash_pack_1");
        }

    }






    /// <summary>
    /// Same sequence as buy_coins_pack_one, but it requests buy_cash_pack_2.
    /// </summary>
    public void buy_coins_pack_two()
    {
        coin_add_effect.SetActive(true);
        Invoke("off_animation", 1.0f);

        if ( Camera.main )
        {
            Camera.main.SendMessage("Coin");
        }
        else if ( ( GameObject.FindGameObjectWithTag("interactive_sound") != null ) )
        {
            GameObject.FindGameObjectWithTag("interactive_sound").GetComponent<interactive_sound_player>().Coin();
        }

        Debug.Log("pack two");

        if ( ads_obj == null )
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if ( ads_obj != null )
        {
            ads_obj.SendMessage("get_callback_gameobject", gameObject);
            ads_obj.SendMessage("buy_cash_pack_2");
        }
    }




    /// <summary>
    /// Same sequence as buy_coins_pack_one, but it requests buy_cash_pack_3.
    /// </summary>
    public void buy_coins_pack_three()
    {
        coin_add_effect.SetActive(true);
        Invoke("off_animation", 1.0f);

        if ( Camera.main )
        {
            Camera.main.SendMessage("Coin");
        }
        else if ( ( GameObject.FindGameObjectWithTag("interactive_sound") != null ) )
        {
            GameObject.FindGameObjectWithTag("interactive_sound").GetComponent<interactive_sound_player>().Coin();
        }

        Debug.Log("pack three");

        if ( ads_obj == null )
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if ( ads_obj != null )
        {
            ads_obj.SendMessage("get_callback_gameobject", gameObject);
            ads_obj.SendMessage("buy_cash_pack_3");
        }
    }






    /// <summary>
    /// Same sequence as buy_coins_pack_one, but it requests buy_cash_pack_4.
    /// </summary>
    public void buy_coins_pack_fourth()
    {
        coin_add_effect.SetActive(true);
        Invoke("off_animation", 1.0f);

        if ( Camera.main )
        {
            Camera.main.SendMessage("Coin");
        }
        else if ( ( GameObject.FindGameObjectWithTag("interactive_sound") != null ) )
        {
            GameObject.FindGameObjectWithTag("interactive_sound").GetComponent<interactive_sound_player>().Coin();
        }

        Debug.Log("pack fourth");

        if ( ads_obj == null )
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if ( ads_obj != null )
        {
            ads_obj.SendMessage("get_callback_gameobject", gameObject);
            ads_obj.SendMessage("buy_cash_pack_4");
        }
    }



    /// <summary>
    /// Same sequence as buy_coins_pack_one, but it requests buy_cash_pack_5.
    /// </summary>
    public void buy_coins_pack_fifth()
    {
        coin_add_effect.SetActive(true);
        Invoke("off_animation", 1.0f);

        if ( Camera.main )
        {
            Camera.main.SendMessage("Coin");
        }
        else if ( ( GameObject.FindGameObjectWithTag("interactive_sound") != null ) )
        {
            GameObject.FindGameObjectWithTag("interactive_sound").GetComponent<interactive_sound_player>().Coin();
        }

        Debug.Log("pack fifth");

        if ( ads_obj == null )
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if ( ads_obj != null )
        {
            ads_obj.SendMessage("get_callback_gameobject", gameObject);
            ads_obj.SendMessage("buy_cash_pack_5");
        }
    }



    /// <summary>
    /// Same sequence as buy_coins_pack_one, but it requests buy_cash_pack_6.
    /// </summary>
    public void buy_coins_pack_sixth()
    {
        coin_add_effect.SetActive(true);
        Invoke("off_animation", 1.0f);

        if ( Camera.main )
        {
            Camera.main.SendMessage("Coin");
        }
        else if ( ( GameObject.FindGameObjectWithTag("interactive_sound") != null ) )
        {
            GameObject.FindGameObjectWithTag("interactive_sound").GetComponent<interactive_sound_player>().Coin();
        }

        Debug.Log("pack sixth");

        if ( ads_obj == null )
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if ( ads_obj != null )
        {
            ads_obj.SendMessage("get_callback_gameobject", gameObject);
            ads_obj.SendMessage("buy_cash_pack_6");
        }
    }












    /// <summary>
    /// Target of the delayed Invoke calls in the buy methods. It hides the coin effect again.
    /// </summary>
    public void off_animation()
    {
        coin_add_effect.SetActive(false);
    }



    /// <summary>
    /// Writes coins_count[i] and buy_prices[i] into the matching labels by index, then asks ads_obj
    /// for coin values. If no ads object is found, only the labels change.
    /// </summary>
    public void assign_values()
    {
        for ( int loop = 0 ; loop < pack_coins_text_fields.Length ; loop++ )
        {
            pack_coins_text_fields[loop].text = coins_count[loop].ToString();
        }
        
        
        for ( int loop = 0 ; loop < pack_price_text_fields.Length ; loop++ )
        {
            // buy_prices already holds strings, so ToString returns the same text.
            pack_price_text_fields[loop].text = buy_prices[loop].ToString();
        }

        if ( ads_obj == null )
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if ( ads_obj != null )
        {
            ads_obj.SendMessage("get_values_of_coins");
        }
    }

}
