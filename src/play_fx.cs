/*
 * Sound effect hooks, mostly called by the UI, that play one clip as a one-shot on the object's
 * AudioSource unless GameManager1.isSoundMute is set; Click and play_click_sound play the same
 * clip. coins_increased plays nothing and only refreshes the coin display through show_values.
 */
using UnityEngine;

public class play_fx : MonoBehaviour
{
	public AudioClip click_sound;
	public AudioClip click2_sound;
	public AudioClip coin_sound;
	public AudioClip weapon_sound;

	public void play_click_sound()
	{
		if (GameManager1.isSoundMute)
		{
			return;
		}

		GetComponent<AudioSource>().PlayOneShot(click_sound);
	}
	public void Click()
	{
		if (GameManager1.isSoundMute)
		{
			return;
		}

		GetComponent<AudioSource>().PlayOneShot(click_sound);
	}
	public void Click2()
	{
		if (GameManager1.isSoundMute)
		{
			return;
		}

		GetComponent<AudioSource>().PlayOneShot(click2_sound);
	}
	public void Coin()
	{
		if (GameManager1.isSoundMute)
		{
			return;
		}
		GetComponent<AudioSource>().PlayOneShot(coin_sound);
	}
	// Sent by equip_weapon_buttons.btn_equip and inventory.upgrade_pressed.
	public void weapon_select_sound()
	{
		if (GameManager1.isSoundMute)
		{
			return;
		}
		GetComponent<AudioSource>().PlayOneShot(weapon_sound);
	}
	// Sent by purchase_succeeded.set_coins_value in the menu after bought coins.
	public void coins_increased()
	{
		show_values.show_all_coins();
	}
}
