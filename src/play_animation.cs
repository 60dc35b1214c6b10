/*
 * On every enable, sets the tagged WeaponController's play_anim flag and plays an intro motion,
 * clearing the flag once the motion ends. With an Animation it cross-fades to start_anim;
 * otherwise it snaps to start_angle and turns toward target_euler_angle.
 */
using UnityEngine;

public class play_animation : MonoBehaviour {
	bool play_anim=false;
	public Vector3 start_angle = Vector3.zero;
	public Vector3 target_euler_angle;
	public Animation anim;
	WeaponController weapon_controller;



	void OnEnable()
	{
		play_anim=true;

		weapon_controller = GameObject.FindGameObjectWithTag ("weapon_controller").GetComponent<WeaponController>();
		weapon_controller.play_anim = true;

		if (anim != null) {
			anim.CrossFade ("start_anim", 0.01f);
		} 
		else {
			transform.localEulerAngles = start_angle;		
		}
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (play_anim) {
			
			if (anim == null) {
				
				float dist=Vector3.Distance(transform.localEulerAngles, target_euler_angle);
				
				// The step is 100 degrees per second along the Euler vector, and within 5 degrees
				// the object snaps to the target. For example, turning from 0 to 90 on y takes
				// about 0.85 seconds.
				if (transform.localEulerAngles != target_euler_angle && dist>5) {
					
					transform.localEulerAngles = Vector3.MoveTowards (transform.localEulerAngles, target_euler_angle, 100 * Time.deltaTime);
					
				} else {
					transform.localEulerAngles = target_euler_angle;		
					play_anim=false;

					weapon_controller.play_anim = false;

				}
			} else {
				
				if (!anim.IsPlaying ("start_anim")) {
					
					play_anim=false;
					weapon_controller.play_anim = false;
					
				}
			}
			
			
		}

	}
}
