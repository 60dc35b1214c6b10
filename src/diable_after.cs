/*
 * Hides its own GameObject when disable is called.
 */
using UnityEngine;

public class diable_after : MonoBehaviour {
	public float disable_after = 1.5f;
	
	void OnEnable()
	{
	}
	
	public void disable()
	{
		gameObject.SetActive (false);
	}
}
