/*
 * While can_vibrate is set, moves the object back and forth along x between 3 units either side of
 * its starting x, at 10 units per second. flag_reached records which end it is heading for.
 */
using UnityEngine;

public class testing1 : MonoBehaviour {
	float initial_x;
	float start_x;
	float final_x;
	bool flag_reached=false;
	Vector3 start;
	Vector3 end;

	public bool can_vibrate=false;

	// Use this for initialization
	void Start () {
		initial_x = this.transform.position.x;
		start_x = initial_x - 3;
		final_x = initial_x + 3;
		start = new Vector3 (start_x,this.transform.position.y,this.transform.position.z);
		end = new Vector3(final_x,this.transform.position.y,this.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		if (can_vibrate) {
			vibrate ();
		}

	}

	public void vibrate()
	{
		transform.position=Vector3.MoveTowards(transform.position, end, 10*Time.deltaTime);

		// Exact equality works because MoveTowards lands exactly on its target. For example,
		// starting at x 5, the object runs to 8, turns, runs to 2 and turns again.
		if (transform.position.x == final_x && !flag_reached) {
			
			flag_reached = true;
		
			start = new Vector3 (final_x,this.transform.position.y,this.transform.position.z);
			end = new Vector3(start_x,this.transform.position.y,this.transform.position.z);
			
		}
		if(flag_reached){
			if (transform.position.x == start_x) {
				
				flag_reached = false;
				start = new Vector3 (start_x,this.transform.position.y,this.transform.position.z);
				end = new Vector3(final_x,this.transform.position.y,this.transform.position.z);

			}

		}

	}

	public void allow_vibrate()
	{
		can_vibrate = true;
	}
	public void disallow_vib()
	{
		can_vibrate = false;
	}
}
