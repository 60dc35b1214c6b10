/*
 * Fills a UI dropdown from flag sprites and, whenever a flag is chosen, stores the continent name
 * derived from the sprite name in PlayerPrefs and in the shared game_data, resetting the player's
 * rank to 1. A separate handler stores the entered player name the same two ways.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Getting_Input : MonoBehaviour {

    public Dropdown dropdown;
    public Sprite[] flags;

    void Start()
    {

        dropdown.ClearOptions();
        List<Dropdown.OptionData> dropdown_data = new List<Dropdown.OptionData>();
        foreach (Sprite s in flags)
        {
            string s_name = s.name;
            // Text after the first dot becomes the label, e.g. a sprite named "02.Europe" shows as
            // "Europe"; names without a dot are used whole.
            int index = (s.name).IndexOf('.');
            if (index >= 0)
            {
                s_name = s_name.Substring(index + 1);
            }
            Dropdown.OptionData data = new Dropdown.OptionData(s_name, s);
            dropdown_data.Add(data);

        }
        dropdown.AddOptions(dropdown_data);
        // The continent shown counts as picked until another is chosen.
        Dropdown_indexChanged(dropdown.value);
    }

    public void Dropdown_indexChanged(int index)
    {
        // Relies on the dropdown options being in the same order as flags, which Start ensures by
        // building them from that array.
        string selectedCont = flags[index].name;
        int number = (flags[index].name).IndexOf('.');
        if (number >= 0)
        {
            selectedCont = selectedCont.Substring(number + 1);
        }
        PlayerPrefs.SetString("continent", selectedCont);
        game_data.Instance.set_mplayer_continent(selectedCont);
        // Picking a continent always resets rank to 1 in both PlayerPrefs and game_data.
        PlayerPrefs.SetInt("current_rank", 1);
        game_data.Instance.set_mplayer_rank("1");
    }

    public void GetInput(string data)
    {
        PlayerPrefs.SetString("name", data);
        game_data.Instance.set_mplayer_name(data);
    }
}
