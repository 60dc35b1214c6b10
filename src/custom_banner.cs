/*
 * Shows one randomly chosen banner from a set and tags its own object "custom_banner", so other
 * scripts can find it and ask for a new pick through screen_change. Buttons on it close it or open
 * store pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class custom_banner : MonoBehaviour {

    public GameObject[] banners;
	// Use this for initialization
	void Start ()
    {
        // The tag is set at runtime, so lookups by "custom_banner" only succeed after this Start
        // has run.
        this.gameObject.tag = "custom_banner";
        screen_change();
    }

    public void close_btn_banner()
    {
        this.gameObject.SetActive(false);
    }

    public void screen_change()
    {
        foreach(GameObject banner in banners)
        {
            banner.SetActive(false);
        }
        // All banners are hidden first so exactly one is visible; the same banner can be picked
        // twice in a row.
        int r_num = Random.Range(0, banners.Length);
        banners[r_num].SetActive(true);
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    void OnApplicationQuit()
    {
        StopAllCoroutines();
    }
    

    public void more_game_pressed_1()
    {
        Application.OpenURL(links.more_games_link1);
    }
    

    public void open_link(string pkg_id)
    {
            if (Application.platform == RuntimePlatform.Android)
            {
                // Opens the Android store page for the given package id; this is the only branch
                // that opens a page.
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + pkg_id);
            }
            else if ((Application.platform == RuntimePlatform.IPhonePlayer))
            {
            }
        }
}
