using UnityEngine;

/// <summary>
/// Holds the sound settings for every scene. The mute flags start from the saved "Music" and
/// "Audio" prefs ("yes" means muted); setting isMusicMute mutes or restores the music sources,
/// the ones marked by AudioPause.isMusic.
/// </summary>
public class GameManager1 : MonoBehaviour {
	static bool music_mute;
	public static bool isSoundMute;
	public static bool make_level_selection;

	public static bool isMusicMute {
		get { return music_mute; }
		set {
			music_mute = value;
			foreach (AudioPause marked in FindObjectsOfType<AudioPause> ()) {
				AudioSource source = marked.GetComponent<AudioSource> ();
				if (marked.isMusic && source != null) {
					source.mute = music_mute;
				}
			}
		}
	}

	void Awake () {
		isMusicMute = PlayerPrefs.GetString ("Music") == "yes";
		isSoundMute = PlayerPrefs.GetString ("Audio") == "yes";
	}
}
