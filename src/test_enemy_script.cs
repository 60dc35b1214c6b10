using UnityEngine;

public class test_enemy_script : MonoBehaviour
{


	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}

	public void damage(int damage_amount){
	}
}
