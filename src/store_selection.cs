using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Store screen shared by the main menu and the gameplay scene. Coins and item counts live in
/// PlayerPrefs, and while open in gameplay it holds Time.timeScale at 0.
/// </summary>
public class store_selection : MonoBehaviour
{
    //Referece to Main Menu Panel
    public GameObject main_menu_panel;
    //Reference to dummy player transform
    public GameObject dummy_player;
    //Reference to NEC panel
    public GameObject nec_panel;
    //Reference to Coin lable
    public Text total_coins_label;
    //Reference to auto aim effect
    public GameObject auto_aim_effect;
    //Reference to stab effect
    public GameObject stab_effect;

    //Stores whether game play scene has loaded or not
    bool is_game_play = false;
    //stored for look up
    int total_coins = 0;
    /// <summary>
    /// Cached by get_count_of_items. The buy methods add to these cached counts instead of
    /// re-reading PlayerPrefs, so they must be refreshed before any purchase.
    /// </summary>
    int total_medi_pack = 0;
    int total_air_strike_pack = 0;
    //Reference to battle UI
    public GameObject battle_UI;
    //Be an obsolute global reference for records
    GameObject prev_panel;
    //Stores the previous panel of header panel
    GameObject prev_panel_for_header;
    //Panel to activate when re-open the store
    int panel_to_activate = 0;

    //Different type of store panels referece
    public GameObject[] store_item = new GameObject[4];
    //Different type of butons
    public GameObject[] store_item_button = new GameObject[4];
    //Different Type of intro panels
    public GameObject[] auto_aim_item = new GameObject[4];
    /// <summary>
    /// One panel_to_activate index is used across these arrays, so each array needs an entry at
    /// every index that can be selected.
    /// </summary>
    public GameObject[] stab_item = new GameObject[4];

    // Use this for initialization
    void Start()
    {
        //First disable all scrool views
        foreach (GameObject panel in store_item)
        {
            panel.SetActive(false);
        }
        //Disable all store item buttons
        foreach (GameObject panel in store_item_button)
        {
            panel.SetActive(false);
        }
        //Disable all auto aim scrool views
        foreach (GameObject panel in auto_aim_item)
        {
            panel.SetActive(false);
        }
        //Disable all stab item views
        foreach (GameObject panel in stab_item)
        {
            panel.SetActive(false);
        }
        // panel_to_activate is 0 unless an open or show method ran before Start. Every array needs
        // an element at that index.
        auto_aim_item[panel_to_activate].SetActive(true);
        stab_item[panel_to_activate].SetActive(true);
        //as store will only be accesible from main menu
        store_item[panel_to_activate].SetActive(true);
        store_item_button[panel_to_activate].SetActive(true);
        //Set player prefs for first time
        set_player_prefs();
        // The gameplay scene is detected only by a "Player"-tagged object existing when Start
        // runs; the menu scene has none.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            is_game_play = true;
        }
        //Initial call for items
        get_count_of_items();
        // On the first enable, OnEnable runs before Start while is_game_play is still false, so
        // this is where the first pause actually happens.
        if (is_game_play)
        {
            //Hold play as soon as it start in gamplay
            Time.timeScale = 0;
        }
    }

    /*-------------------------------------
     * Name		: OnEnable
     * Purpose	: When store opens up
     * Parameter : None
     * Called by : Unity Defined(on enable of gameobject)
     * Return	: None
     * Notes	: None
     * --------------------------------------*/
    /// <summary>
    /// Called when [enable].
    /// </summary>
    void OnEnable()
    {
        //Hold play as soon as it start in gamplay
        if (is_game_play)
        {
            //Hold play as soon as it start in gamplay
            Time.timeScale = 0;
        }
        //get the count of items
        get_count_of_items();
    }

    /*-------------------------------------
     * Name		: OnDisable
     * Purpose	: When store closes up
     * Parameter : None
     * Called by : Unity Defined(on disable of gameobject)
     * Return	: None
     * Notes	: None
     * --------------------------------------*/
    /// <summary>
    /// Called when [disable].
    /// </summary>
    void OnDisable()
    {
        // Runs on every close, in the menu too, and sets full speed even if something else had
        // paused the game.
        Time.timeScale = 1;
    }

    public void buy_medic_pack(GameObject obj_clicked)
    {
        stab_effect.SetActive(true);
        // Invoke runs on scaled time, so while the store holds timeScale at 0 the effect stays on
        // until play resumes. It also plays when the purchase is refused.
        Invoke("off_animation", 1f);
        //Get the items and price information from reference thing
        purchase_meta meta = obj_clicked.GetComponent<purchase_meta>();
        // Quantity and price come from the clicked button's purchase_meta. A button without one
        // throws here.
        int no_of_items = meta.number_of_items;
        int price = meta.price;
        //Get the total number of coins
        total_coins = PlayerPrefs.GetInt("total_coins");
        //Chaeck whether player has enough money to buy
        if (total_coins >= price)
        {
            //Update the total coins
            total_coins = total_coins - price;
            // Coins are deducted only when the balance covers the price. For example, 120 coins
            // and price 100 leave 20, while 90 coins change nothing.
            PlayerPrefs.SetInt("total_coins", total_coins);
            //Update the medic packs
            total_medi_pack = total_medi_pack + no_of_items;
            // Adds to the cached count. Cache 2 plus 3 bought writes 5.
            PlayerPrefs.SetInt("medic_pack_count", total_medi_pack);
            //Reset all values again
            get_count_of_items();
        }
        else
        {
            // Opens the not-enough-coins panel and hands it this store so it can return here;
            // coins and counts are left unchanged.
            nec_panel.SetActive(true);
            //Send reference of this gameobject
            nec_panel.SendMessage("set_prev_panel", this.gameObject);
        }

        //click sound
        if (Camera.main)
        {
            // SendMessage requires a receiver here, so a main camera without a Coin method logs an
            // error.
            Camera.main.SendMessage("Coin");
        }
        else
        {
            // Used only when no camera is tagged MainCamera.
            if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
            {
                GameObject.FindGameObjectWithTag("interactive_sound").
                    GetComponent<interactive_sound_player>().Coin();
            }
        }
    }

    /// <summary>
    /// Same flow as buy_medic_pack, but for the air strike count and effect.
    /// </summary>
    public void buy_air_strike_pack(GameObject obj_clicked)
    {
        auto_aim_effect.SetActive(true);
        Invoke("off_animation", 1f);
        //Get the items and price information from reference thing
        purchase_meta meta = obj_clicked.GetComponent<purchase_meta>();
        int no_of_items = meta.number_of_items;
        int price = meta.price;
        //Get the total number of coins
        total_coins = PlayerPrefs.GetInt("total_coins");
        //Chaeck whether player has enough money to buy
        if (total_coins >= price)
        {
            //Update the total coins
            total_coins = total_coins - price;
            PlayerPrefs.SetInt("total_coins", total_coins);
            //Update the air_strkes
            total_air_strike_pack = total_air_strike_pack + no_of_items;
            PlayerPrefs.SetInt("air_strike_count", total_air_strike_pack);
            //Reset all values again
            get_count_of_items();
        }
        else
        {
            nec_panel.SetActive(true);
            //Send reference of this gameobject
            nec_panel.SendMessage("set_prev_panel", this.gameObject);
        }

        //click sound
        if (Camera.main)
        {
            Camera.main.SendMessage("Coin");
        }
        else
        {
            if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
            {
                GameObject.FindGameObjectWithTag("interactive_sound").
                    GetComponent<interactive_sound_player>().Coin();
            }
        }
    }

    /// <summary>
    /// Hides both effects whichever purchase started the timer. If one purchase is made at t=0 and
    /// another at t=0.8, both effects go off at t=1.
    /// </summary>
    public void off_animation()
    {
        stab_effect.SetActive(false);
        auto_aim_effect.SetActive(false);
    }

    /*-------------------------------------
 * Name		: back_pressed
 * Purpose	: Back button is pressed
 *          : Also close the particular on screen for user
 * Parameter : None
 * Called by : UI button
 * Return	: None
 * Notes	: None
 * --------------------------------------*/
    /// <summary>
    /// Backs the pressed.
    /// </summary>
    public void back_pressed()
    {
        // DontRequireReceiver keeps this quiet when the banner has no screen_change handler.
        if (GameObject.FindGameObjectWithTag("custom_banner") != null)
        {
            GameObject.
               FindGameObjectWithTag("custom_banner").
               SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        }
        // In gameplay, closing is just a disable, and OnDisable then resumes time.
        if (is_game_play)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            //If on display
            if (prev_panel_for_header != null)
            {
                // Compares by name, not by reference. If no header panel was recorded in the menu,
                // the store stays open and only the click sound plays.
                if (prev_panel_for_header.activeInHierarchy &&
                    prev_panel_for_header.name == main_menu_panel.name)
                {
                    //Push reference to preivous dummy player
                    if (this.dummy_player != null)
                    {
                        this.dummy_player.SetActive(true);
                    }
                    this.gameObject.SetActive(false);
                    if (battle_UI != null)
                    {
                        battle_UI.SetActive(true);
                    }
                }
                else
                {
                    this.gameObject.SetActive(false);
                }
            }
        }

        //click sound
        if (Camera.main)
        {
            Camera.main.SendMessage("Click2");
        }
        else
        {
            if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
            {
                GameObject.FindGameObjectWithTag("interactive_sound").
                    GetComponent<interactive_sound_player>().click_sound();
            }
        }
    }

    /*-------------------------------------
* Name		: get_count_of_items
* Purpose	: Get the count of items from player prefs
* Parameter : None
* Called by : Self
* Return	: None
* Notes	: None
* --------------------------------------*/
    /// <summary>
    /// Gets the count of items.
    /// </summary>
    public void get_count_of_items()
    {
        //Get the total number
        total_coins = PlayerPrefs.GetInt("total_coins");
        //Setup the total number of medic pack
        total_medi_pack = PlayerPrefs.GetInt("medic_pack_count");
        //Setup the total air_strike pack
        total_air_strike_pack = PlayerPrefs.GetInt("air_strike_count");
        // FindObjectsOfType returns active objects only, so hidden count labels keep old values
        // until they are shown and refreshed again.
        show_values[] labels =
                FindObjectsOfType(typeof(show_values)) as show_values[];
        foreach (show_values label in labels)
        {
            label.show();
        }
        //Additional Work:Apply updates on shop item controller if it is there
        if (is_game_play)
        {
            // In gameplay this assumes a store_item_controller exists; without one the next call
            // throws.
            store_item_controller item_controller =
                FindObjectOfType(typeof(store_item_controller))
                as store_item_controller;
            //get the value from equipped items reference
            //Equipped items
            item_controller.calculate_variable_values();
        }
    }

    /*-------------------------------------
* Name		: set_prev_panel
* Purpose	: Reference of previous panel to re-open it after to process
* Parameter : None
* Called by : NEC panel
* Return	: None
* Notes	: None
* --------------------------------------*/
    /// <summary>
    /// Sets the prev_panel.
    /// </summary>
    /// <param name="obj">The object.</param>
    public void set_prev_panel(GameObject obj)
    {
        //set reference
        prev_panel = obj;
    }

    /// <summary>
    /// Only missing keys get defaults, so saved coins and counts are never reset by Start.
    /// </summary>
    void set_player_prefs()
    {
        if (!PlayerPrefs.HasKey("total_coins"))
        {
            PlayerPrefs.SetInt("total_coins", 0);
        }
        if (!PlayerPrefs.HasKey("air_strike_count"))
        {
            PlayerPrefs.SetInt("air_strike_count", 0);
        }
        if (!PlayerPrefs.HasKey("medic_pack_count"))
        {
            PlayerPrefs.SetInt("medic_pack_count", 0);
        }
        if (!PlayerPrefs.HasKey("armour_selected"))
        {
            PlayerPrefs.SetInt("armour_selected", -1);
        }
        if (!PlayerPrefs.HasKey("armour_equipped"))
        {
            PlayerPrefs.SetInt("armour_equipped", 0);
        }
        if (!PlayerPrefs.HasKey("rate_us_pressed"))
        {
            PlayerPrefs.SetInt("rate_us_pressed", 0);
        }
    }

    /*-------------------------------------
* Name		: prev_panel_rec
* Purpose	: Reference of previous panel to re-open it after to process
* Parameter : None
* Called by : NEC panel
* Return	: None
* Notes	: None
* --------------------------------------*/
    /// <summary>
    /// Previous the panel rec.
    /// </summary>
    /// <param name="obj">The object.</param>
    public void prev_panel_rec(GameObject obj)
    {
        //set reference
        prev_panel_for_header = obj;
    }

    /*-------------------------------------
* Name		: open_nec_panel
* Purpose	: Open NEC panel
* Parameter : None
* Called by : Self(Buy button)
* Return	: None
* Notes	: None
* --------------------------------------*/
    /// <summary>
    /// Opens the nec panel.
    /// </summary>
    public void open_nec_panel()
    {
        // Unlike the buy methods, this does not send set_prev_panel.
        nec_panel.SetActive(true);
    }

    /*-------------------------------------
* Name		: button_item_clicked
* Purpose	: Desired item on button clicked
* Parameter : None
* Called by : UI Button
* Return	: None
* Notes	: None
* --------------------------------------*/
    /// <summary>
    /// Buttons the item clicked.
    /// </summary>
    /// <param name="no">No.</param>
    public void button_item_clicked(int no)
    {
        //First disable all scrool views
        foreach (GameObject panel in store_item)
        {
            // Leaves panel_to_activate unchanged, so reopening does not remember this tab.
            panel.SetActive(false);
        }
        //Disable all store item buttons
        foreach (GameObject panel in store_item_button)
        {
            panel.SetActive(false);
        }
        //Eanble selected one
        store_item[no].SetActive(true);
        store_item_button[no].SetActive(true);

        //click sound
        if (Camera.main)
        {
            Camera.main.SendMessage("Click");
        }
        else
        {
            if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
            {
                GameObject.FindGameObjectWithTag("interactive_sound").
                    GetComponent<interactive_sound_player>().click_sound();
            }
        }
    }

    /*-------------------------------------
* Name		: open_store_panel
* Purpose	: Open store for the item that are just returned from resouuce manager
* Parameter : None
* Called by : Self
* Return	: None
* Notes	: None
* --------------------------------------*/
    /// <summary>
    /// Opens the store_panel_no
    /// </summary>
    /// <param name="panel_no">The panel number.</param>
    public void open_store_panel_no(int panel_no)
    {
        //Set the item reference
        panel_to_activate = panel_no;

        //First disable all scrool views
        foreach (GameObject panel in store_item)
        {
            panel.SetActive(false);
        }
        //Disable all store item buttons
        foreach (GameObject panel in store_item_button)
        {
            panel.SetActive(false);
        }
        //Eanble selected one
        store_item[panel_to_activate].SetActive(true);
        // The stored index is read again only by Start, and only on its first run.
        store_item_button[panel_to_activate].SetActive(true);

        //click sound
        if (Camera.main)
        {
            Camera.main.SendMessage("Click");
        }
        else
        {
            if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
            {
                GameObject.FindGameObjectWithTag("interactive_sound").
                    GetComponent<interactive_sound_player>().click_sound();
            }
        }
    }

    /*-------------------------------------
* Name		: show_data_of_no
* Purpose	: It shows the data of related number
* Parameter : None
* Called by : Self
* Return	: None
* Notes	: None
* --------------------------------------*/
    /// <summary>
    /// Shows the data_of_auto_aim_no.
    /// </summary>
    /// <param name="panel_no">The panel number.</param>
    public void show_data_of_auto_aim_no(int panel_no)
    {
        //Set the item reference
        panel_to_activate = panel_no;
        //First disable all scrool views
        foreach (GameObject panel in auto_aim_item)
        {
            panel.SetActive(false);
        }

        // Overwrites the same panel_to_activate used by the store tabs and stab panels; the last
        // call wins.
        auto_aim_item[panel_to_activate].SetActive(true);

        //click sound
        if (Camera.main)
        {
            Camera.main.SendMessage("Click");
        }
        else
        {
            if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
            {
                GameObject.FindGameObjectWithTag("interactive_sound").
                    GetComponent<interactive_sound_player>().click_sound();
            }
        }
    }

    /*-------------------------------------
* Name		: show_data_of_no
* Purpose	: It shows the data of related number
* Parameter : None
* Called by : Self
* Return	: None
* Notes	: None
* --------------------------------------*/
    /// <summary>
    /// Shows the data_of_stab_no.
    /// </summary>
    /// <param name="panel_no">The panel number.</param>
    public void show_data_of_stab_no(int panel_no)
    {
        //Set the item reference
        panel_to_activate = panel_no;
        //First disable all scrool views
        foreach (GameObject panel in stab_item)
        {
            panel.SetActive(false);
        }

        // Any out-of-range panel_no throws after the previous panels are already hidden.
        stab_item[panel_to_activate].SetActive(true);

        //click sound
        if (Camera.main)
        {
            Camera.main.SendMessage("Click");
        }
        else
        {
            if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
            {
                GameObject.FindGameObjectWithTag("interactive_sound").
                    GetComponent<interactive_sound_player>().click_sound();
            }
        }
    }
}
