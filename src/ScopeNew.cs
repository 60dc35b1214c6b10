/*
 * Every frame, three independent toggles each ease a pair of objects between placement transforms:
 * the scope items, the muzzle and the magazine. Each true branch shows the new object and moves it
 * into place, and each false branch hides it and moves the pair back. Because one branch of each
 * toggle runs on every frame, every referenced object and transform must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScopeNew : MonoBehaviour {
	float speed=4.5f;
	public Transform newLocation;
	public Transform oldLocation;
	public bool changeLoc;
	public GameObject oldScope;
	public GameObject newScopeItems;

	public bool changeSnipper;
	public GameObject oldMuzzle;
	public GameObject newMuzzle;
	public Transform oldMuzzleLoc;
	public Transform newMuzzleLoc;

	public bool changeMagazine;
	public GameObject oldMagazine;
	public GameObject newMagazine;
	public Transform oldMagazineLoc;
	public Transform newMagazineLoc;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (changeLoc == true)
		{
			newScopeItems.SetActive (true);
			// The Lerp factor is speed times frame time: at 60 frames per second that is 4.5/60 =
			// 0.075, so each frame covers 7.5% of the remaining gap and the motion slows near the
			// target.
			newScopeItems.transform.position = Vector3.Lerp (newScopeItems.transform.position, newLocation.position,  speed*Time.deltaTime);

		oldScope.transform.position=Vector3.Lerp(oldScope.transform.position, oldLocation.position, speed * Time.deltaTime);

		}
			if (changeLoc == false)
			{
			newScopeItems.SetActive (false);

			// When off, the pair swaps back: the hidden new items keep drifting toward oldLocation
			// while the old scope returns to newLocation.
			newScopeItems.transform.position = Vector3.Lerp (newScopeItems.transform.position, oldLocation.position,  speed*Time.deltaTime);

			oldScope.transform.position=Vector3.Lerp(oldScope.transform.position, newLocation.position, speed * Time.deltaTime);
		}

			if (changeSnipper == true)
			{
			newMuzzle.SetActive (true);
			// For the muzzle and the magazine, the new and old objects trade places while the
			// toggle is on, and each returns to its own spot when it is off.
			newMuzzle.transform.position=Vector3.Lerp(newMuzzle.transform.position, oldMuzzleLoc.position, speed * Time.deltaTime);
			oldMuzzle.transform.position=Vector3.Lerp(oldMuzzle.transform.position, newMuzzleLoc.position, speed * Time.deltaTime);
	
		}

		if (changeSnipper == false)
		{
		newMuzzle.transform.position=Vector3.Lerp(newMuzzle.transform.position, newMuzzleLoc.position, speed * Time.deltaTime);
		oldMuzzle.transform.position=Vector3.Lerp(oldMuzzle.transform.position, oldMuzzleLoc.position, speed * Time.deltaTime);

			newMuzzle.SetActive (false);
		}

			if (changeMagazine == true)
			{
			newMagazine.SetActive (true);

			newMagazine.transform.position=Vector3.Lerp(newMagazine.transform.position, oldMagazineLoc.position, speed * Time.deltaTime);
			oldMagazine.transform.position=Vector3.Lerp(oldMagazine.transform.position, newMagazineLoc.position, speed * Time.deltaTime);
	
		}
			if (changeMagazine == false)
		{

			newMagazine.SetActive (false);

		newMagazine.transform.position=Vector3.Lerp(newMagazine.transform.position, newMagazineLoc.position, speed * Time.deltaTime);
		oldMagazine.transform.position=Vector3.Lerp(oldMagazine.transform.position, oldMagazineLoc.position, speed * Time.deltaTime);

		
		}
	}

	public void upgrade_pressed()
	{
	}
}
