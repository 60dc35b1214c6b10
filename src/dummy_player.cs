/*
 * Shows the player's currently chosen gun on a display model by spawning that gun's prefab at its
 * matching mount and parenting it there. Two public methods forward sound and fade requests to
 * tagged scene objects.
 */
using UnityEngine;

public class dummy_player : MonoBehaviour {

    public GameObject[] Guns;
    public GameObject cam_3rd_person;
    public GameObject[] guns_positions;

    void Start()
    {
        int currentGunNumber = game_data.Instance.get_ist_weapon_no();
        // The weapon number indexes both Guns and guns_positions, so the two arrays must line up.
        // An out-of-range number or a missing camera skips the spawn.
        if (cam_3rd_person && Guns.Length > 0 && currentGunNumber < Guns.Length && currentGunNumber >= 0)
        {
            GameObject currentInsGun = Instantiate(Guns[currentGunNumber], guns_positions[currentGunNumber].transform.position, guns_positions[currentGunNumber].transform.rotation);
            // Parenting keeps the gun moving with its mount.
            currentInsGun.transform.parent = guns_positions[currentGunNumber].transform;
        }
     
    }

    public void sound()
    {
        if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
        {
            GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("fade_In_sound");
        }        
    }

    public void fade_In()
    {
        GameObject.FindGameObjectWithTag("player_switcher").GetComponent<player_switcher>().fade_In();
    }
}
