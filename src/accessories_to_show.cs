/*
 * At start, shows only the blip whose index equals game_data's clip size and hides the others from
 * index 1 up; index 0 is left unchanged.
 */
using UnityEngine;

public class accessories_to_show : MonoBehaviour {

	int clip_size_bullets;
	public GameObject[] blips;

	// Use this for initialization
	void Start () {
		clip_size_bullets = game_data.Instance.ist_clip_size;
		if (blips != null) {
			for (int i=1; i<blips.Length; i++) {
				if (i == clip_size_bullets) {
					blips [i].SetActive (true);
					continue;
				} else {
					blips [i].SetActive (false);

				}
			}
		}
	}
}
