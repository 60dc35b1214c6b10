/*
 * Spins the object at speed degrees per second about the local axis named by rotate_along ("x",
 * "y" or "z"); any other text does nothing. It pauses while either golden-shot flag is set.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
	public float speed=10;
	public string rotate_along="y";


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (golden_effect_controller.is_golden_bullet || guided_golden_shot.is_auto_shot) {
			return;
		}

		if (rotate_along == "y")
		{
			transform.Rotate (0f, speed*Time.deltaTime, 0f);
		}
		else if (rotate_along == "x")
		{
			transform.Rotate (speed*Time.deltaTime,0f,0f);

		}else if (rotate_along == "z")
		{
			transform.Rotate (0f,0f,speed*Time.deltaTime);

		}else 
		{


		}
	}
}
