using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A score or bonus popup on a Text: InGameGUI shows the object and sends the value, which stays
/// for show_time seconds.
/// </summary>
public class popup_text : MonoBehaviour {
	public float show_time = 1f;

	public void set_text (int score) {
		GetComponent<Text> ().text = score.ToString ();
		Invoke ("hide", show_time);
	}

	public void set_added_text (int added) {
		GetComponent<Text> ().text = "+" + added;
		Invoke ("hide", show_time);
	}

	void hide () {
		gameObject.SetActive (false);
	}
}
