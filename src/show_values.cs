/*
 * Shows one saved value, picked by type, in a Text label. It is the coin, air strike or medic pack
 * count from PlayerPrefs, or a star total summed from three saved strings. The label refreshes on
 * every enable after taking levels_count from main_menu_1, and show_all_coins refreshes every
 * active coin display at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_values : MonoBehaviour {

    public enum value_type
    {
        coins,
        stars,
        medic,
        airstrike
    };

    public value_type type;
    private int coins_count;
    private int medic;
    private int levels_count;
    private int airstrike;
    public Text text;
    private int total_str;

	// Use this for initialization
    void Awake()
    {
        //reading values from PlayerPrefs.
        coins_count = PlayerPrefs.GetInt("total_coins");
        airstrike = PlayerPrefs.GetInt("air_strike_count");
        medic = PlayerPrefs.GetInt("medic_pack_count");

        // At Awake, levels_count still has its default of zero, so this call leaves the star total
        // at zero until show recomputes it.
        cal_stars();
    }

	void Start ()
    {
        levels_count = main_menu_1.levels_in_mission;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        // Unity calls OnEnable before Start, so on the first enable levels_count is set here
        // before show uses it.
        levels_count = main_menu_1.levels_in_mission;
        show();
    }

    public void show()
    {
        if (type == value_type.coins)
        {
            coins_count = PlayerPrefs.GetInt("total_coins");
            text.text = coins_count.ToString();

        }
        else if (type == value_type.airstrike)
        {
            airstrike = PlayerPrefs.GetInt("air_strike_count");
            text.text = airstrike.ToString();
        }
        else if (type == value_type.medic)
        {
            medic = PlayerPrefs.GetInt("medic_pack_count");
            text.text = medic.ToString();
        }
        else if (type == value_type.stars)
        {
            cal_stars();
            text.text = total_str.ToString();
        }
        else
        {
            Debug.Log("select your type");
        }
    }

    /// <summary>
    /// Shows the saved coin total again wherever it is shown: these labels and the weapon
    /// selection and upgrade panels.
    /// </summary>
    public static void show_all_coins()
    {
        // FindObjectsOfType skips inactive objects, so hidden labels refresh themselves on their
        // next enable instead.
        foreach (show_values label in FindObjectsOfType<show_values>())
        {
            if (label.type == value_type.coins)
            {
                label.show();
            }
        }
        foreach (weapon_selection panel in FindObjectsOfType<weapon_selection>())
        {
            panel.show_total_coins();
        }
        foreach (weapons_upgrade panel in FindObjectsOfType<weapons_upgrade>())
        {
            panel.show_total_coins();
        }
    }

    public void cal_stars()
    {
        int total_stars=0;
        string star_string = PlayerPrefs.GetString("stars_value1");

        // Characters 1 through levels_count are read as digits and index 0 is skipped, so with
        // levels_count 3 the string "0321" adds 3+2+1 = 6. GetNumericValue returns -1 for a
        // non-digit, which lowers the total.
        for (int i = 1; i<=levels_count; i++)
        {
            total_stars = total_stars + (int)char.GetNumericValue(star_string[i]);

        }

         star_string = PlayerPrefs.GetString("stars_value2");

        for (int i = 1; i<=levels_count; i++)
        {
            total_stars = total_stars + (int)char.GetNumericValue(star_string[i]);

        }

         star_string = PlayerPrefs.GetString("stars_value3");

        for (int i = 1; i<=levels_count; i++)
        {
            total_stars = total_stars + (int)char.GetNumericValue(star_string[i]);

        }

        total_str = total_stars;

    }

}
