using UnityEngine;

/// <summary>
/// Holds the sound settings for every scene. The mute flags start from the saved "Music" and
/// "Audio" prefs ("yes" means muted); music sources are the ones marked by AudioPause.isMusic.
/// </summary>
public class GameManager1 : MonoBehaviour {
	public static bool isMusicMute;
	public static bool isSoundMute;
	public static bool make_level_selection;

	void Awake () {
		isMusicMute = PlayerPrefs.GetString ("Music") == "yes";
		isSoundMute = PlayerPrefs.GetString ("Audio") == "yes";
		// Applied at once too, so muted music is silent from its first frame.
		Update ();
	}

	void Update () {
		foreach (AudioPause marked in FindObjectsOfType<AudioPause> ()) {
			AudioSource source = marked.GetComponent<AudioSource> ();
			if (marked.isMusic && source != null) {
				source.mute = isMusicMute;
			}
		}
	}
}
