/*
 * Applies in-app purchase results to PlayerPrefs and a static ads flag. Awake makes sure
 * ads_bought exists and sets should_show_ads from it. ads_purchased_CB marks ads as bought and
 * removed and calls disable_obj on every can_enable in the scene. The six coins callbacks each ask
 * the ads_calling component on this object for their pack's coin amount. set_coins_value adds that
 * amount to total_coins and notifies the current scene's display.
 */
using UnityEngine;

public class purchase_succeeded : MonoBehaviour {

	public static bool should_show_ads;
	/// <summary>
	/// Stays 0 until OnLevelWasLoaded fires for a scene load after this object exists.
	/// </summary>
	int scene_no;
	void OnLevelWasLoaded(int level)
	{
		scene_no = level;
	}
	void Awake()
	{
		set_ads_playerprefs ();
		check_should_show_ads ();
	}
	void Start() {
	}

	public void ads_purchased_CB() {
		PlayerPrefs.SetInt ("ads_bought", 1);
		// Called after ads_bought is saved as 1, so should_show_ads turns false at once.
		check_should_show_ads ();
		PlayerPrefs.SetInt ("ads_removed", 1);
		ads_calling.ads_removed = true;
		foreach (can_enable ad_button in FindObjectsOfType<can_enable> ()) {
			ad_button.disable_obj ();
		}
	}
	public void coins1PurchaseSuccessCb()
	{
		set_coins_value (GetComponent<ads_calling> ().pack_coins (1));
	}
	public void coins2PurchaseSuccessCb()
	{
		set_coins_value (GetComponent<ads_calling> ().pack_coins (2));
	}
	public void coins3PurchaseSuccessCb()
	{
		set_coins_value (GetComponent<ads_calling> ().pack_coins (3));
	}
	public void coins4PurchaseSuccessCb()
	{	
		set_coins_value (GetComponent<ads_calling> ().pack_coins (4));
	}
	public void coins5PurchaseSuccessCb()
	{
		set_coins_value (GetComponent<ads_calling> ().pack_coins (5));
	}
	public void coins6PurchaseSuccessCb()
	{
		set_coins_value (GetComponent<ads_calling> ().pack_coins (6));
	}

	public void set_coins_value(int value)
	{
		int total_coins = PlayerPrefs.GetInt ("total_coins");
		total_coins += value;
		PlayerPrefs.SetInt ("total_coins", total_coins);
		// Scene 0 notifies the main camera and scene 1 the ingamegui object; other scene indices
		// only save the coins.
		switch (scene_no) {
		case 0:
			if(Camera.main!=null){
				Camera.main.SendMessage("coins_increased");
			}else{
				
			}
			break;
		case 1:
			if(GameObject.FindGameObjectWithTag("ingamegui")!=null){
				GameObject.FindGameObjectWithTag("ingamegui").SendMessage("coins_increased");
			}
			break;
		}
	}

	public void set_ads_playerprefs()
	{
		// A missing key is stored as 0, so a fresh install shows ads.
		if (!PlayerPrefs.HasKey ("ads_bought")) {
			PlayerPrefs.SetInt("ads_bought",0);
		}
	}
	public void check_should_show_ads()
	{
		if (PlayerPrefs.GetInt ("ads_bought") == 1) {
			should_show_ads = false;
		} else {
			should_show_ads = true;
		}
	}
}
