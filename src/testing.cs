/*
 * Rotates the object 100 degrees about y on every frame between allow_rotate and disallow_rotate.
 * The step ignores frame time, so at 60 frames per second that is 6000 degrees per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class testing : MonoBehaviour {
	bool can_rotate=false;
	public GameObject obj;
	float y_pos;
	// Use this for initialization
	void Start () {

		StartCoroutine (create_obj());

	}

	IEnumerator create_obj()
	{
		yield return new WaitForSeconds (3);
	}
	
	// Update is called once per frame
	void Update () {
		if (can_rotate) {
			this.rotate ();
		}

	}

	public void rotate()
	{
		this.transform.Rotate(0,100,0);
	}

	public void allow_rotate()
	{
		can_rotate = true;
	}

	public void disallow_rotate()
	{
		can_rotate = false;
	}
}
