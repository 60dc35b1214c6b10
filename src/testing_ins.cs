/*
 * Spawns obj every three seconds, as each coroutine starts the next, at this object's x and z. Its
 * y starts at -1.39 and rises by 1 each time: -1.39, -0.39, 0.61.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class testing_ins : MonoBehaviour {
	public GameObject obj;
	float y_pos=-1.39f;

	// Use this for initialization
	void Start () {

		StartCoroutine (create_obj());

	}

	IEnumerator create_obj()
	{
		yield return new WaitForSeconds (3);
		Instantiate (obj, new Vector3(transform.position.x,y_pos,transform.position.z), Quaternion.identity );
		y_pos+=1.0f;

		StartCoroutine (create_obj());


	}

	
}
