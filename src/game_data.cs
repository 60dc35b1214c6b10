/*
 * Holds shared game data, reached through Instance. Player and opponent profile fields, the game
 * mode and the weapon stats are kept in memory. The selected weapon number is stored in
 * PlayerPrefs, so it persists between sessions.
 */
using UnityEngine;
using UnityEngine.UI;


public class game_data : Singleton<game_data> {
	public string mPlayer_name;
	public string mplayer_continent;
	public Sprite mplayer_image;
	public string mplayer_rank;

	public string oPlayer_name;
	public string oplayer_continent;
	public Sprite oplayer_image;
	public string oplayer_rank;

	private int gameMode;

	public int ist_clip_size=1;
	public int ist_damage=1;
	public int zoom=1;

	/// <summary>
	/// Instance casts the base class's mInstance, so its first read finds or creates the object.
	/// </summary>
	public static game_data Instance
	{
		get { return (game_data)mInstance; }
		set { mInstance = value; }
	}

	// Use this for initialization
	void Start () {
		
	}


	public int get_ist_weapon_no()
	{
		int weapon_number=1;
		// A missing key is first written as 1, so a fresh install reports weapon 1 and the key
		// exists afterwards.
		if (!PlayerPrefs.HasKey ("weapon_sel_1")) 
		{	
			PlayerPrefs.SetInt ("weapon_sel_1", 1);
		} 

		weapon_number = PlayerPrefs.GetInt ("weapon_sel_1");
		return weapon_number;
	}

	public void set_ist_weapon_no(int weapon_number)
	{
		PlayerPrefs.SetInt ("weapon_sel_1", weapon_number);
	}

	public int get_gameMode(){
		return gameMode;
	}

	public void set_gameMode(int mode){
		gameMode = mode;
	}

	//set methods for multiplayer player data
	public void set_mplayer_name(string data){
		mPlayer_name = data;
	}	

	public void set_mplayer_continent(string data){
		mplayer_continent = data;
	}	

	public void set_mplayer_image(Sprite data){
		mplayer_image = data;
	}
	
	public void set_mplayer_rank(string data){
		mplayer_rank = data;
	}

	//set methods for multiplayer opponent player data
	public void set_oplayer_name(string data){
		oPlayer_name = data;
	}	

	public void set_oplayer_continent(string data){
		oplayer_continent = data;
	}	

	public void set_oplayer_image(Sprite data){
		oplayer_image = data;
	}
	
	public void set_oplayer_rank(string data){
		oplayer_rank = data;
	}
}
