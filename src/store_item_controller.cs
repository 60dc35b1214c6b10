/*
 * Tracks the player's air strike, medic pack and shield counts, stored in PlayerPrefs and mirrored
 * to the in-game GUI. Awake seeds any missing counts, Start loads them and finds the GUI, and the
 * item methods spend one item, save the new count and refresh the display.
 */
using UnityEngine;

public class store_item_controller : MonoBehaviour
{
    private GameObject player;
    private InGameGUI gui_script;
    private int air_strike_count, medic_pack_count, shield_count;

    public GameObject jet;

    void Awake()
    {
        set_player_prefs();
    }

    void Start()
    {
        calculate_variable_values();
        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
        set_gui_values();

        can_bombar = true;
         
        if (GameObject.FindGameObjectWithTag("Player"))
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }
    }

    public void set_player_prefs()
    {
        // Defaults apply only when a key is absent, so a first launch gets one air strike, one
        // medic pack and no shields. Saved counts are never overwritten here.
        if (!PlayerPrefs.HasKey("air_strike_count"))
        {
            PlayerPrefs.SetInt("air_strike_count", 1);
        }
        if (!PlayerPrefs.HasKey("medic_pack_count"))
        {
            PlayerPrefs.SetInt("medic_pack_count", 1);
        }
        if (!PlayerPrefs.HasKey("shield_count"))
        {
            PlayerPrefs.SetInt("shield_count", 0);
        }
    }

    public void calculate_variable_values()
    {
        air_strike_count = PlayerPrefs.GetInt("air_strike_count");
        medic_pack_count = PlayerPrefs.GetInt("medic_pack_count");
        shield_count = PlayerPrefs.GetInt("shield_count");

        // In Start this runs before gui_script is found, so the GUI update is skipped there and
        // done by the explicit call after the lookup. Later calls refresh the GUI directly.
        if (gui_script != null)
        {
            set_gui_values();
        }
    }

    public void set_gui_values()
    {
        gui_script.set_items_gui_values(air_strike_count, medic_pack_count, shield_count);
    }

    private bool can_bombar;

    public void bombard_enemies()
    {
        if (air_strike_count > 0)
        {
            // The golden shot plays before the jet is spawned and the count is spent.
            guided_golden_shot golden_shot = FindObjectOfType(typeof(guided_golden_shot)) as guided_golden_shot;
            golden_shot.play_golden_shot();
            // Spawned with the prefab's own position and rotation.
            Instantiate(jet);
            consume_air_strike();
        }        
    }

    public void consume_air_strike()
    {
        if(air_strike_count>0)
        {
            // Saved straight away so a spent item stays spent after a restart.
            air_strike_count = air_strike_count - 1;
            PlayerPrefs.SetInt("air_strike_count", air_strike_count);
        }
        set_gui_values();
    }

    public void use_medic_kit()
    {
        // Looked up again on each use; if no tagged Player exists, the last cached one is used,
        // and if that is gone too, nothing is spent.
        if (GameObject.FindGameObjectWithTag("Player"))
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }

        if (player != null && medic_pack_count > 0)
        {
            medic_pack_count = medic_pack_count - 1;
            PlayerPrefs.SetInt("medic_pack_count", medic_pack_count);
            player.SendMessage("use_medic_kit");
        }
        // The GUI refreshes even when nothing was used.
        set_gui_values();
    }
}
