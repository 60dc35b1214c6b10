/*
 * Sets a label from the stored zoom level once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class test : MonoBehaviour
{
    public Text zoom_level_text;


    public test()
    {
    }
    void Start()
    {
        // A zoom of 2 shows as "20X"; the label is not refreshed after Start.
        this.zoom_level_text.text = (game_data.Instance.zoom * 10).ToString() + "X";
	}

    public void onlick_more_games()
	{
        
	}
	
    public void onlick_remote_games()
	{
        
	}
}
