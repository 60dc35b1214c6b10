/*
 * Holds an inspector-assigned array of transforms; Start does nothing.
 */
using UnityEngine;

public class class_of_trans : MonoBehaviour {
	
	public Transform[] trasn;
	
	
	
	void Start () {
		
	}
}
