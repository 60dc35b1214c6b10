using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The golden bullet's own effects: its flash fades out as it leaves, and it sounds on the hit
/// unless sound is muted.
/// </summary>
public class golden_bullet_fx : MonoBehaviour {
	public Graphic flash;
	public AudioClip hit_sound;

	public void fade_out () {
		flash.CrossFadeAlpha (0f, 0.5f, false);
	}

	public void play_hit_sound () {
		if (!GameManager1.isSoundMute) {
			GetComponent<AudioSource> ().PlayOneShot (hit_sound);
		}
	}
}
