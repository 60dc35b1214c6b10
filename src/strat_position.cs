using UnityEngine;

/// <summary>
/// Only holds start points. Whoever uses them reads start_pos.
/// </summary>
public class strat_position : MonoBehaviour {

	public Transform[] start_pos;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}



}
