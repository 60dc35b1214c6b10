/*
 * Plays the assigned clip at start. change_music restarts playback with clip1 for 1 or clip2 for
 * any other value, and does nothing while GameManager1 reports sound muted.
 */
using UnityEngine;
[RequireComponent(typeof(AudioSource))]
public class ingame_music : MonoBehaviour {
	public AudioClip clip1;
	public AudioClip clip2;

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource> ().Play ();
	}

	public void change_music(int i)
	{
		if (GameManager1.isSoundMute) {
			return;
		}
		GetComponent<AudioSource> ().Stop ();
		if (i == 1) 
		{
			GetComponent<AudioSource> ().clip = clip1;
		}
		else {
			GetComponent<AudioSource> ().clip = clip2;

		}
		GetComponent<AudioSource> ().Play ();

	}
}
