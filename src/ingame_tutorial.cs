/*
 * Steps a first-play tutorial through its panels in order: swipe, zoom, zooming, aim and shoot.
 * Start shows the swipe panel only while the "tutorial" PlayerPref is 0. Each public step hides
 * the current panel and shows the next one. The final step stores 1, so later plays skip the
 * tutorial.
 */
using UnityEngine;

public class ingame_tutorial : MonoBehaviour {
	public GameObject swipe;
	public GameObject zoom_panel;
	public GameObject aim;
	public GameObject shoot;
	public GameObject zooming_panel;
	public MouseLook mouse_look_script;
	/// <summary>
	/// Set to 3 when the aim step begins; being static, it can be read without a reference to this
	/// component.
	/// </summary>
	public static int tuto_3_complete;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("tutorial") == 0)
		{
			swipe.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void zoom_tut()
	{
		// Mouse look is off during the zoom steps so swipes do not turn the view; aim_tut turns it
		// back on.
		mouse_look_script.enabled = false;
		swipe.SetActive(false);
		zoom_panel.SetActive(true);
	}
	public void zooming_tut()
	{
		zoom_panel.SetActive(false);
		zooming_panel.SetActive(true);
	}
	public void aim_tut()
	{
	tuto_3_complete=3;	
		mouse_look_script.enabled = true;	
		zooming_panel.SetActive(false);
		aim.SetActive(true);
	}
	public void shoot_tut()
	{
		aim.SetActive(false);
		shoot.SetActive(true);
	}
	public static bool ist_time_zoom=false;
	public void shoot_tut_com()
	{		
		mouse_look_script.enabled = true;
		ist_time_zoom = false;
		shoot.SetActive(false);
		PlayerPrefs.SetInt("tutorial",1);
	}
}
