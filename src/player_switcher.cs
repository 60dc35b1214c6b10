/*
 * Switches between the third-person dummy view and first person behind a white full-screen fade.
 * fade_In starts a one-second fade to white with fade set. When Update ends it, the hidden objects
 * are restored and switch_to_ist_person runs. That sets the wind panel, shows the tutorial unless
 * it is finished and turns off the third-person camera. It then starts a 1.5-second fade back to
 * clear with fade cleared, so it does not repeat. switch_to_3rd_person shows that camera, hides
 * objs_disable and sets the dummy's is_end animator flag.
 */
using UnityEngine;

using UnityEngine.UI;

public class player_switcher : MonoBehaviour {

	public GameObject[] objs_disable;
	public GameObject tutorial_panel;
	public Image fade_Image;
	
	bool is_showing;
	bool is_InTransition;
	bool fade;
	
	float transition;
	float duration;

	public GameObject wind_panel;
	dummy_player dummy_player_script;
	// Use this for initialization
	void Start () {
		// In battle mode dummy_player_script stays null and wind_panel is left as it is.
		if (game_data.Instance.get_gameMode () == (int)gameMode.battle) {

		} else {
			dummy_player_script = GameObject.FindGameObjectWithTag ("dummy_player").GetComponent<dummy_player> ();
			wind_panel.SetActive(false);
		}
	}
	public void switch_to_ist_person()
	{
		if (GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ().is_wind) {
			wind_panel.SetActive(true);
		} else {
			wind_panel.SetActive(false);		
		}
		fade = false;
		// A missing tutorial key reads as 0, so the panel shows until the value 1 is saved.
		if (PlayerPrefs.GetInt ("tutorial") != 1) {
			tutorial_panel.SetActive(true);
		}
		dummy_player_script.cam_3rd_person.SetActive(false);
		fade_out ();
	}
	public void switch_to_3rd_person()
	{
		dummy_player_script.cam_3rd_person.SetActive(true);
		wind_panel.SetActive(false);
		objs_to_disable ();
		GameObject.FindGameObjectWithTag ("dummy_player").GetComponent<Animator> ().SetBool ("is_end", true);
	}
	public void fade_In()
	{
		fade = true;
		is_showing = true;
		is_InTransition = true;
		duration = 1f;
		// is_showing was just set true, so a fade-in starts at 0; fade_out starts at 1.
		transition = ( is_showing ? 0 : 1 );
	}
	public void fade_out()
	{
		is_showing = false;
		is_InTransition = true;
		duration = 1.5f;
		transition = ( is_showing ? 0 : 1 );
	}
	public void objs_to_disable()
	{
		foreach (GameObject obj_to_disable in objs_disable) {
			if(obj_to_disable!=null){
				obj_to_disable.SetActive(false);
			}
		}
	}
	public void objs_to_enable()
	{
		foreach (GameObject obj_to_disable in objs_disable) {
			if(obj_to_disable!=null){
				obj_to_disable.SetActive(true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		if ( !is_InTransition )
		{
			return;
		}
		
		// Changes by deltaTime divided by duration, so a 1.5-second fade at 60 fps moves about
		// 0.011 per frame.
		transition += (is_showing) ? Time.deltaTime * (1 / duration) : -Time.deltaTime * (1 / duration);

		// Color.Lerp clamps, so the frame that overshoots still draws full white or full clear
		// before the transition stops.
		fade_Image.color = Color.Lerp(new Color(1f,1f,1f,0f), Color.white, transition);
		
		if ( transition > 1 || transition < 0) // THE TRANSITION HAS ENDED
		{
			is_InTransition = false;
			is_showing = false;
			// Only the fade-in ends by switching view; the fade-out clears fade first, so its end
			// does nothing more.
			if(fade){
				objs_to_enable ();
				switch_to_ist_person();
			}
		}
	}
}
