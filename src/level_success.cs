/*
 * Fills the level-complete panel and records the best star count. set_game_values reads the
 * targets from the array_start_pos on the env-tagged object and writes them into the texts. It
 * activates one tick per goal met, then starts mark_the_ticks and calls set_stars immediately, so
 * the saved stars update before the animation runs. mark_the_ticks fills each active tick, pops
 * one star per goal, then sets is_effect_completed and shows the buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class level_success : MonoBehaviour {



	array_start_pos env_meta_script;

	public GameObject[] stars;


	public Text score_req_text;
	public Text miss_bullets_text;
	public Text more_than_rings_text;
	public Text more_than_rings_no_text;
	public Text remaining_time;
	public Text coins;
	public Text total_scores;

	public GameObject[] ticks;

	public GameObject[] btns_to_activate;

	int level_no;

	int req_score;
	int more_ring;
	int more_ring_no;
	int add_bullets;
	float time_of_star;

	int star_counter;

	public static bool is_effect_completed=true;

	GameObject sound_player;
	// Use this for initialization
	void Start () 
	{
		level_no=GameManager.level_no;

		if(GameObject.FindGameObjectWithTag("interactive_sound")!=null)
		{
			sound_player=GameObject.FindGameObjectWithTag("interactive_sound");
		}
		
	}

	public void set_game_values( bool is_score_reached,bool is_more_rings_reached,bool is_add_bullets_reached,bool is_time_saved,int total_score,int coins_earned)
	{
		 
		env_meta_script=GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
		req_score=env_meta_script.require_score;
		add_bullets=env_meta_script.save_bullets;
		more_ring=env_meta_script.more_than_rings;
		more_ring_no=env_meta_script.more_than_value;
		time_of_star=env_meta_script.star_time;


		score_req_text.text=req_score.ToString();
		miss_bullets_text.text=add_bullets.ToString();
		more_than_rings_text.text=more_ring.ToString();
		more_than_rings_no_text.text=more_ring_no.ToString();
		// Seconds are shown as mm:ss; for example, 125 gives Floor(125/60)=2 and 125%60=5, which
		// displays as 02:05.
		remaining_time.text=Mathf.Floor(time_of_star/60).ToString("00")+":"+(time_of_star%60).ToString("00");
		coins.text=coins_earned.ToString();

		total_scores.text=total_score.ToString();


		star_counter=0;

		if(is_score_reached)
		{	star_counter++;

			ticks[0].SetActive(true);
			
		}


		// Tick slots don't follow argument order: rings use ticks[2] and saved bullets use
		// ticks[1].
		if(is_more_rings_reached)
		{
		star_counter++;
		ticks[2].SetActive(true);
		}

		if(is_add_bullets_reached)
		{
			star_counter++;
			ticks[1].SetActive(true);
		}

		if(is_time_saved)
		{		star_counter++;
				ticks[3].SetActive(true);			
		}

		


		StartCoroutine(mark_the_ticks());
		set_stars(star_counter);
		
		
	}

	IEnumerator mark_the_ticks()
	{
		yield return new WaitForSeconds(0.5f);

		 

		float speed=6;
		foreach(GameObject tick_obj in ticks)
		{
			if(tick_obj.activeInHierarchy)
			{
				    Image tick_image=tick_obj.GetComponent<Image>();
					tick_image.fillAmount=0;

					if((sound_player!=null))
					{
						sound_player.SendMessage("play_tick_at_final");
					}

					// The fill rises at 6 per second, so each tick takes about a sixth of a
					// second, advancing one step per frame.
					while(tick_image.fillAmount<1)
					{
						tick_image.fillAmount= Mathf.MoveTowards(tick_image.fillAmount, 1, speed * Time.deltaTime);
						yield return null;
					}
			}
		}

		yield return new WaitForSeconds(0.1f);

		
		for(int i=0;i<star_counter;i++)
		{
			stars[i].SetActive(true);

			popup_scaling star_scale_script=stars[i].GetComponent<popup_scaling>();

			// Waits until this star's popup_scaling reaches 0.75 before showing the next one;
			// stars must hold at least star_counter entries.
			while(star_scale_script.incrementStep<0.75f)
			{
				yield return null;
			}

		}


		yield return new WaitForSeconds(0.15f);

		is_effect_completed=true;

		foreach(GameObject btn in btns_to_activate)
		{
			btn.SetActive(true);
		}



	}

	public void set_stars(int number_of_stars)
	{
		 level_no=GameManager.level_no;
		string stars_value;

		// Levels up to 15 use stars_value1, 16 to 30 stars_value2, and the rest stars_value3.
		if(level_no<=15)
		{
			stars_value=PlayerPrefs.GetString("stars_value1");
		}
		else if(level_no<=30)
		{
			stars_value=PlayerPrefs.GetString("stars_value2");
		}
		else
		{
			stars_value=PlayerPrefs.GetString("stars_value3");
		}

		// Position in the star string: level 17 with 15 levels per mission gives 2; level 15 gives
		// 0, which becomes 15, so the string needs levels_in_mission+1 characters.
		int char_at_level_no=level_no%main_menu_1.levels_in_mission;

		if(char_at_level_no==0)
		{
			char_at_level_no=main_menu_1.levels_in_mission;
		}

		
		int no_of_stars=(int)char.GetNumericValue(stars_value[char_at_level_no]);

		// Only a better result is stored; the first digit of the new count replaces the stored
		// character.
		if(no_of_stars<number_of_stars)
		{
			string stars=number_of_stars.ToString();

			change_char_in_string(stars_value,stars[0],char_at_level_no);
		}
		
	}
	
    public  void change_char_in_string(string string_to_change,char char_to_insert,int pos_of_char)
    {
		
		// Strings are immutable, so the character is swapped in a copy, which is written back
		// under the same key set_stars read from, chosen again by level_no.
		var stringbuild = new System.Text.StringBuilder(string_to_change);
		stringbuild[pos_of_char] = char_to_insert;
		string result=stringbuild.ToString();

		if(level_no<=15)
		{
			PlayerPrefs.SetString("stars_value1",result);
		}
		else if(level_no<=30)
		{
			PlayerPrefs.SetString("stars_value2",result);
		}
		else
		{
			PlayerPrefs.SetString("stars_value3",result);
		}

    }

}
