/*
 * Activates player1 on start; change_routine only waits three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tester1 : MonoBehaviour {
	public GameObject player1;
	public GameObject player2;
	// Use this for initialization
	void Start () {
		player1.SetActive (true);
	}

	IEnumerator change_routine()
	{


		yield return new WaitForSeconds (3);

	}
}
