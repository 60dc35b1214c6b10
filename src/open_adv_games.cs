/*
 * Chooses by runtime platform among Android, Windows player and iPhone player for a package id;
 * other platforms match no branch.
 */
using UnityEngine;

public class open_adv_games : MonoBehaviour
{


	// Use this for initialization
	void Start()
	{
	}

	public void open_link(string pkg_id)
	{
		if( Application.platform == RuntimePlatform.Android )
		{
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer) 
		{
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
		}
	}
}
