/*
 * Shows each of three missions as locked or unlocked by comparing the saved star total against
 * fixed thresholds. The check is recomputed every time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class mission_sel_locking : MonoBehaviour {

	public GameObject[] mission_locked;
	public GameObject[] mission_unlocked;

	int current_number_of_stars;
	int levels_unlocked = 1;
	/// <summary>
	/// Star totals needed for each mission. For example, 200 stars unlocks missions 0 and 1 but not
	/// 2.
	/// </summary>
	int[] unlock_values = new int[]{3, 190, 390};

	void OnEnable(){
		current_number_of_stars = cal_stars ();
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");

			for (int i = 0; i < 3; i++) {					//  3 is unchanged
				if (current_number_of_stars >= unlock_values[i]) {
					mission_unlocked [i].SetActive (true);
					mission_locked [i].SetActive (false);
				} else {
					mission_unlocked [i].SetActive (false);
					mission_locked [i].SetActive (true);
				}
			}
	}

	/// <summary>
	/// Sums digits 1 through levels_in_mission of all three star strings; index 0 is skipped.
	/// </summary>
	public int cal_stars(){
		int total_numbers = main_menu_1.levels_in_mission;
		int star_count = 0;
		string star_string = PlayerPrefs.GetString ("stars_value1");
		for (int i = 1; i <= total_numbers; i++) {
			star_count += (int)char.GetNumericValue (star_string [i]);
		}

		star_string = PlayerPrefs.GetString ("stars_value2");
		for (int i = 1; i <= total_numbers; i++) {
			star_count += (int)char.GetNumericValue (star_string [i]);
		}

		star_string = PlayerPrefs.GetString ("stars_value3");
		for (int i = 1; i <= total_numbers; i++) {
			star_count += (int)char.GetNumericValue (star_string [i]);
		}

		return star_count;
	}
}
