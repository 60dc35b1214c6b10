/*
 * Panel that sets the static is_rate_us flag while shown and clears it on each dismiss button,
 * except the quit button.
 */
using UnityEngine;

public class rate_us_panel : MonoBehaviour
{
    public static bool is_rate_us = false;
    public rate_us_panel()
    {

    }
    private void OnEnable()
    {
		is_rate_us = true;
	}
	public void rate_us_pressed()
	{
		is_rate_us = false;
		gameObject.SetActive(false);
	}
	public void rate_us_ingame_pressed()
	{
		// Records 1 under "rate_us_propmt" in PlayerPrefs; the other buttons write nothing.
		PlayerPrefs.SetInt("rate_us_propmt", 1);		
		is_rate_us = false;
		gameObject.SetActive(false);
	}
	public void close_ingame_pressed()
	{		
		is_rate_us = false;
		gameObject.SetActive(false);
	}
	public void close_main_menu_pressed()
	{
		Application.Quit();
	}
}
