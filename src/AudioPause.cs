/*
 * Only holds an inspector flag, isMusic, and does nothing else.
 */
using UnityEngine;

public class AudioPause : MonoBehaviour {

    public bool isMusic = false;
	
}
