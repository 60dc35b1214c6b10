/*
 * Shows which level buttons of the selected mission are open, locked or highlighted, using the
 * saved unlocked-level count and a per-mission star string. OnEnable reads main_menu_1.mission_no
 * and levels_in_mission, picks the star string, then toggles the matching entries of the three
 * arrays. play_btn_pressed either resumes or reloads a running game, or loads scene "1" through
 * loading_panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class level_selection_locking : MonoBehaviour {

	int mission_selected;

	int levels_unlocked=1;

	string levels_star_string;

	bool is_game_play;
	public GameObject[] unlocked_levels;
	public GameObject[] locked_levels;
	public GameObject[] glimmer_effect;

	public GameObject loading_panel;
	public GameObject header_panel;
	// Use this for initialization
	void OnEnable () 
	{
		levels_unlocked=PlayerPrefs.GetInt("levels_unlocked");


		mission_selected=main_menu_1.mission_no;

		set_level_star_string();
		

		// A Player-tagged object means this panel was opened during play rather than from the
		// menu.
		if((GameObject.FindGameObjectWithTag("Player")!=null))
		{
			is_game_play=true;
		}


		// With 15 levels per mission and mission 1 selected: levels_unlocked 20 gives 20/15=1, so
		// 20%15=5 slots open; a count below 15 gives 0 open; 35 gives 35/15=2, which is past
		// mission 1, so num_to_unlock is 35 and every slot opens.
		int num_to_unlock=-2;

		if((levels_unlocked/main_menu_1.levels_in_mission)==mission_selected)
		{
			num_to_unlock=levels_unlocked%main_menu_1.levels_in_mission;
		}
		else if((levels_unlocked/main_menu_1.levels_in_mission)<mission_selected)
		{
			num_to_unlock=0;
		}
		else
		{
			num_to_unlock=levels_unlocked;
		}
		
		// Index 0 is skipped and slots start at 1, so locked_levels and glimmer_effect need at
		// least unlocked_levels.Length entries; the star string is read at index i for each open
		// slot.
		for(int i=1;i<unlocked_levels.Length;i++)
		{

			if(i<=(num_to_unlock))
			{
				unlocked_levels[i].SetActive(true);
				
					int no_of_stars=(int)char.GetNumericValue(levels_star_string[i]);
					unlocked_levels[i].SendMessage("activate_stars",no_of_stars,SendMessageOptions.DontRequireReceiver);
				
				
			}
		    else
			{
				unlocked_levels[i].SetActive(false);
			}
			
			if(i>(num_to_unlock))
			{
				locked_levels[i].SetActive(true);

			}
			else
			{
				locked_levels[i].SetActive(false);
			}
	

			// The glimmer marks the last unlocked level, counted within the selected mission.
			if(i==levels_unlocked-mission_selected*main_menu_1.levels_in_mission)
			{
				glimmer_effect[i].SetActive(true);
			}
			else
			{
				glimmer_effect[i].SetActive(false);
			}

				
				
		}


	
		
	}
	
	public void play_btn_pressed()
	{
		if(is_game_play)
		{
			GameManager gmhandler=FindObjectOfType(typeof(GameManager))as GameManager;

			// On an ended game the active scene is reloaded; otherwise only this panel closes and
			// play continues.
			bool game_ended=gmhandler.is_game_ended();

			if(game_ended)  // load current scene
			{
				gameObject.SetActive(false);
				loading_panel.SetActive(true);
				header_panel.SetActive(false);


				loading_panel.SendMessage("start_loading_loaded");
			}
			else
			{
				gameObject.SetActive(false);
			}

			

			
		}
		
		else
		{


			loading_panel.SetActive(true);
			header_panel.SetActive(false);
			loading_panel.SendMessage("start_loading","1");
			gameObject.SetActive(false);

			if(Camera.main)
			{

				Camera.main.SendMessage("Click");
			}
			else if( GameObject.FindGameObjectWithTag("MainCamera"))
			{
				GameObject.FindGameObjectWithTag("MainCamera").SendMessage("click_sound");
			}



			
			
		}
	}

	
    /// <summary>
    /// Mission 0 maps to stars_value1 and mission 1 to stars_value2; any other mission number uses
    /// stars_value3.
    /// </summary>
    public void set_level_star_string()
	{
		if(mission_selected==0)
		{
			levels_star_string=PlayerPrefs.GetString("stars_value1");
		}
		else if(mission_selected==1)
		{
			levels_star_string=PlayerPrefs.GetString("stars_value2");
		}
		else 
		{
			levels_star_string=PlayerPrefs.GetString("stars_value3");
		}
	}

	
}
