/*
 * Cycles a text field through the phrases array, one every three seconds, using a coroutine that
 * starts a fresh copy of itself after each change. Disabling the object stops the chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class custom_banner_timer : MonoBehaviour {

    public string[] pharses;
    private int counter = 0;
    public Text text_field;
	// Use this for initialization
	void Start ()
    {
        StartCoroutine(display_strings());
	}
	
    IEnumerator display_strings()
    {
        yield return new WaitForSeconds(3);
        // Wraps to the first phrase after the last; with three phrases the order is 0, 1, 2, 0.
        if (counter >= pharses.Length)
        {
            counter = 0;
        }
        text_field.text = pharses[counter];
        counter++;
        // Each pass launches the next instead of looping, so StopAllCoroutines is what ends the
        // cycle.
        StartCoroutine(display_strings());
    }

    void OnDisable()
    {
        // Start runs only once, so re-enabling the object does not resume the cycle.
        StopAllCoroutines();
    }

    void OnApplicationQuit()
    {
        StopAllCoroutines();
    }	

    public void close_btn_banner()
    {
        this.gameObject.SetActive(false);
    }

    public void more_game_pressed_1()
    {
        Application.OpenURL(links.more_games_link1);
    }

    public void open_link(string pkg_id)
    {
        // Builds the store page address from the package id on every platform.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + pkg_id);
    }
}
