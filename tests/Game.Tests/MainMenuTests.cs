/*
 * Drives the main_menu scene through Host, from either an empty prefs file (a first launch) or
 * from Play.Returning, which seeds a finished profile and a coin count. Tests press buttons and
 * send set, drag, tick and net commands. They then check shown panels, texts, PlayerPrefs keys,
 * static state such as GameManager, game_data.Instance, tut_manager_for_main_menu and MouseLook,
 * and what Engine recorded. Calling Host.Start again on the same prefs path checks what a relaunch
 * keeps.
 */
using System;
using System.IO;
using System.Linq;
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The main menu (first and returning launch, settings, missions and levels, weapons, upgrades,
// store, links and share, tutorial, battle matchmaking), played through the host's "main_menu"
// scene as a user does.
public class MainMenuTests {
	/// <summary>
	/// Each call gives a new temp file named with a fresh Guid, so saved state does not carry
	/// between tests.
	/// </summary>
	static string NewPrefs() { return Play.NewPrefs("menu"); }
	/// <summary>
	/// Returning also points PlayerPrefs at the new file, so keys set right after it go into that
	/// file before Host.Start reads it.
	/// </summary>
	static string Returning(int coins = 10) { return Play.Returning("menu", coins); }

	/// <summary>
	/// Fills the first-launch form: a language, the name Ann and continent option 2, then OK and a
	/// short tick so the menu appears.
	/// </summary>
	static void FirstLaunch(string language) {
		Press(language);
		Host.Run("set name_input Ann");
		Host.Run("set continent 2");
		Press("info_ok");
		Host.Run("tick 0.1");
	}

	/// <summary>
	/// Host answers "no visible button" when nothing can be pressed, so this reports whether the
	/// button could be used; a press that succeeds does take effect.
	/// </summary>
	static bool Pressable(string button) { return !Host.Run("press " + button).StartsWith("no visible button"); }
	/// <summary>
	/// Looked up on each read, so it finds the menu of whichever scene Host.Start built last.
	/// </summary>
	static main_menu_1 Menu { get { return UnityEngine.Object.FindObjectOfType<main_menu_1>(); } }

	[Fact]
	public void First_launch_picks_a_language_fills_the_profile_and_starts_the_tutorial() {
		// An empty prefs file counts as a first launch, so only the language picker shows.
		Host.Start(NewPrefs());
		Assert.True(Shown("languages_panel"));
		Assert.False(Shown("main_menu_panel") || Shown("header_panel"));

		Press("arabic");
		// Arabic is stored as language index 5, the same index used into language_changer.texts
		// below.
		Assert.Equal(5, PlayerPrefs.GetInt("language_selected"));
		Assert.True(Shown("info_panel"));
		Host.Run("set name_input Ann");
		// The continent the dropdown shows is kept.
		Assert.Equal("Asia", TextOf("continent/caption"));
		Press("info_ok");
		Host.Run("tick 0.1");

		Assert.False(Shown("info_panel"));
		Assert.True(Shown("main_menu_panel") && Shown("header_panel"));
		Assert.Equal(new[] { "Ann", "Asia", "1" }, new[] { TextOf("player_name"), TextOf("player_continent"), TextOf("player_rank") });
		Assert.Equal("Asia", PlayerPrefs.GetString("continent"));
		// The header avatar is the menu's avatar sprite at the saved Avatar_num.
		Assert.Same(Menu.avatar[PlayerPrefs.GetInt("Avatar_num")], Menu.player_image.sprite);
		var title = Build.Find("title").GetComponent<language_changer>();
		// The title must equal ArabicFixer.Fix of the raw text and differ from it, which shows the
		// text was reshaped rather than copied.
		Assert.Equal(ArabicFixer.Fix(title.texts[5]), TextOf("title"));
		Assert.NotEqual(title.texts[5], TextOf("title"));
		Assert.True(tut_manager_for_main_menu.is_tut_running);
		Assert.True(Shown("tut_welcome"));
	}

	[Fact]
	public void Returning_launch_shows_the_saved_profile_and_seeds_only_missing_defaults() {
		var prefs = Returning(33);
		// These values are chosen to differ from defaults, so the display can be checked against
		// them.
		PlayerPrefs.SetInt("Avatar_num", 2); PlayerPrefs.SetString("continent", "Africa"); PlayerPrefs.SetInt("current_rank", 4);
		PlayerPrefs.SetFloat("percentage", 0.4f); PlayerPrefs.SetString("Music", "yes"); PlayerPrefs.SetInt("medic_pack_count", 7);
		// The start must leave this 101-character string exactly as saved.
		var stars = "0321" + new string('0', 97);
		PlayerPrefs.SetString("stars_value1", stars);
		Host.Start(prefs);

		Assert.False(Shown("languages_panel"));
		Assert.True(Shown("main_menu_panel") && Shown("header_panel") && Shown("adv_panel"));
		Assert.Equal(new[] { "Ann", "Africa", "4", "33" }, new[] { TextOf("player_name"), TextOf("player_continent"), TextOf("player_rank"), TextOf("coins") });
		Assert.Equal("avatar_2", Menu.player_image.sprite.name);
		Assert.Equal(0.4f, Menu.rank_bar.fillAmount);
		// Music "yes" means muted, so the music_on button shows; Audio is unset, so sound stays on
		// and sound_off shows.
		Assert.True(Build.Find("music_on").activeSelf && Build.Find("sound_off").activeSelf);
		Assert.False(Build.Find("music_off").activeSelf || Build.Find("sound_on").activeSelf);

		Press("store");
		// The air strike count reads 2 although none was saved, so a missing count is seeded while
		// the saved medic count of 7 is kept.
		Assert.Equal(new[] { "33", "7", "2" }, new[] { TextOf("store_coins"), TextOf("medic_count"), TextOf("airstrike_count") });
		Assert.Equal(stars, PlayerPrefs.GetString("stars_value1"));
		// stars_value2 was missing and is seeded as 101 zeros.
		Assert.Equal(new string('0', 101), PlayerPrefs.GetString("stars_value2"));
	}

	[Fact]
	public void Music_and_sound_mutes_apply_at_once_and_hold_after_a_restart() {
		var prefs = Returning();
		Host.Start(prefs);
		var music = Build.Find("menu_music").GetComponent<AudioSource>();
		Assert.True(music.audible);
		// music_off stores Music="yes" and silences the playing menu music at once.
		Press("settings", "music_off");
		Assert.False(music.audible);
		Assert.Equal("yes", PlayerPrefs.GetString("Music"));
		Assert.Equal("music_off_icon", Build.Find("music_icon").GetComponent<Image>().sprite.name);
		Press("sound_off");
		Assert.Equal("yes", PlayerPrefs.GetString("Audio"));
		Assert.Equal("sound_off_icon", Build.Find("sound_icon").GetComponent<Image>().sprite.name);
		// A slider value of 0.75 is stored and applied as a sensitivity of 1.5, twice the slider
		// value.
		Host.Run("set sensitivity 0.75");
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("sen_value"));
		Assert.Equal(1.5f, MouseLook.sensitivity);
		Engine.sounds.Clear();
		Press("settings_back", "arsenal");
		// With sound muted, the clicks of these presses record no sound.
		Assert.Empty(Engine.sounds);

		// On relaunch with the same file, both mutes are read back into GameManager1's static
		// flags.
		Host.Start(prefs);
		music = Build.Find("menu_music").GetComponent<AudioSource>();
		Assert.True(GameManager1.isMusicMute && GameManager1.isSoundMute);
		Assert.False(music.audible);
		Press("settings", "store", "store_back");
		Assert.Empty(Engine.sounds);
		Assert.True(Shown("music_on") && Shown("sound_on"));
		Assert.Equal("sound_off_icon", Build.Find("sound_icon").GetComponent<Image>().sprite.name);
		// The slider is restored from the saved 1.5 back to 0.75.
		Assert.Equal(0.75f, Build.Find("sensitivity").GetComponent<Slider>().value);
		Press("music_on", "sound_on", "settings_back");
		Assert.True(music.audible);
		Assert.Equal(new[] { "sound: click2 (Main Camera)" }, Engine.sounds);
	}

	[Fact]
	public void Missions_and_levels_unlock_by_stars_and_a_pick_loads_the_game() {
		var prefs = Returning();
		// The digits 3, 2 and 1 after the leading 0 give the 6 stars shown and the 3-, 2- and
		// 1-star rows for levels 1 to 3.
		PlayerPrefs.SetString("stars_value1", "0321" + new string('0', 97));
		PlayerPrefs.SetInt("levels_unlocked", 3);
		Host.Start(prefs);
		Press("play");
		Assert.Equal("6", TextOf("stars"));
		Assert.True(Shown("mission_1") && Shown("mission_2_locked") && Shown("first_level"));
		// Mission 2 stays locked at 6 stars, so its button cannot be pressed.
		Assert.False(Pressable("mission_2"));

		Press("mission_1");
		Assert.True(Shown("level_selection_panel") && Shown("level_3") && Shown("locked_4") && Shown("glimmer_3"));
		// Level 4 lies beyond levels_unlocked=3, so it shows locked and cannot be pressed.
		Assert.False(Pressable("level_4"));
		Assert.Equal(new[] { 3, 2, 1 }, new[] { 1, 2, 3 }.Select(l => Build.Find("level_" + l).GetComponent<star_activator>().stars.Count(s => s.activeSelf)));
		Assert.False(Shown("play_level"));

		Press("level_2");
		// Picking a level sets GameManager.level_no and turns its button green, but loading waits
		// for play_level.
		Assert.Equal(2, GameManager.level_no);
		Assert.Equal(Color.green, Build.Find("level_2").GetComponent<Image>().color);
		Press("play_level");
		Assert.True(Shown("loading_panel"));
		Host.Run("tick 0.3");
		// 0.3 s into loading, the bar reads 99%; one more second loads scene 1.
		Assert.Equal("99%", TextOf("percent"));
		Assert.StartsWith("LOADING", TextOf("loading"));
		Host.Run("tick 1");
		Assert.Equal(1, Engine.currentSceneIndex);
		// Starting a level leaves levels_unlocked as it was.
		Assert.Equal(3, PlayerPrefs.GetInt("levels_unlocked"));
	}

	[Fact]
	public void Weapons_are_browsed_bought_with_coins_and_equipped() {
		Host.Start(Returning(30));
		Press("arsenal");
		Assert.Equal("30", TextOf("weapon_coins"));
		Assert.True(Shown("gun_1/equipped"));
		Press("next_weapon");
		Assert.False(Shown("gun_1"));
		// The second weapon costs 20: 30 coins become 10, weapons_unlocked_2 is set and the weapon
		// is equipped at once.
		Press("buy");
		Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
		Assert.Equal("10", TextOf("weapon_coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("weapons_unlocked_2"));
		Assert.Equal(2, game_data.Instance.get_ist_weapon_no());
		Assert.True(Shown("gun_2/equipped"));

		// The third weapon costs more than the 10 coins left, so the no-coins panel shows and
		// nothing is spent or unlocked.
		Press("next_weapon", "buy");
		Assert.True(Shown("no_coins_panel"));
		Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("weapons_unlocked_3"));
		// Three steps back from weapon 3 wrap round to weapon 4, so browsing is circular.
		Press("no_coins_ok", "prev_weapon", "prev_weapon", "prev_weapon");
		Assert.True(Shown("gun_4/equip"));
		// One step on from weapon 4 wraps back to weapon 1, which equip makes current again.
		Press("next_weapon", "equip");
		Assert.Equal(1, game_data.Instance.get_ist_weapon_no());
		Assert.True(Shown("gun_1/equipped"));
		Assert.Equal("sound: weapon_select (Main Camera)", Engine.sounds.Last());
	}

	[Fact]
	public void Upgrade_tracks_are_bought_with_coins_and_shown_on_the_weapon() {
		Host.Start(Returning(40));
		Press("arsenal", "upgrade");
		Assert.True(Shown("Weapon_Upgrade_panel") && Shown("upgrade_gun_1"));
		Assert.Equal("40", TextOf("upgrade_coins"));
		var cam = Build.Find("UI_Camera").transform;
		var weapon = Build.Find("weapon_1").transform;
		// A horizontal drag turns the shown weapon model away from its identity rotation.
		Host.Run("drag 50 0");
		Assert.NotEqual(Quaternion.identity, weapon.rotation);

		Press("zoom_btn");
		// The zoom preview hides the back and stabilizer buttons until view_back.
		Assert.False(Shown("upgrade_back") || Shown("stab_btn"));
		Assert.Equal("15", TextOf("zoom_price"));
		float before = Vector3.Distance(cam.position, Build.Find("zoom_view").transform.position);
		Host.Run("tick 0.5");
		// Half a second of preview moves the UI camera closer to zoom_view.
		Assert.True(Vector3.Distance(cam.position, Build.Find("zoom_view").transform.position) < before);
		Press("zoom_upgrade");
		// The 15-coin upgrade takes 40 coins to 25 and raises weapon_1_zoom to 2, which the bar
		// shows as half full.
		Assert.Equal(2, PlayerPrefs.GetInt("weapon_1_zoom"));
		Assert.Equal("25", TextOf("upgrade_coins"));
		Assert.Equal(0.5f, Build.Find("zoom").GetComponent<inventory>().bar_image.fillAmount);
		Assert.Equal("sound: weapon_select (Main Camera)", Engine.sounds.Last());
		// Back, then a stabilizer preview and back: the stabilizer's next blip is put back.
		Press("view_back", "stab_btn", "view_back");
		var stab = Build.Find("upgrade_gun_1/stabilizer/blip_2").GetComponent<Animator>();
		Assert.True(stab.GetBool("silencer_forward") && !stab.GetBool("silencer_backward"));

		// The next zoom step costs more than the 25 coins left, so it is refused and the saved
		// zoom and coins stay the same.
		Press("zoom_btn", "zoom_upgrade");
		Assert.True(Shown("no_coins_panel"));
		Assert.Equal(2, PlayerPrefs.GetInt("weapon_1_zoom"));
		Assert.Equal(25, PlayerPrefs.GetInt("total_coins"));
		Press("no_coins_ok", "view_back");
		// The refused upgrade's preview is put back too.
		var zoom = Build.Find("upgrade_gun_1/zoom/blip_3").GetComponent<Animator>();
		Assert.True(zoom.GetBool("scope_up") && !zoom.GetBool("scope_down"));
		Press("upgrade_back");
		Assert.True(Shown("Weapon_Selection"));
		// The weapon selection bar and game_data.Instance both reflect the bought zoom level 2.
		Assert.Equal(0.5f, Build.Find("gun_1/zoom_bar").GetComponent<bar_fill>().bar_image.fillAmount);
		Assert.Equal(2, game_data.Instance.zoom);
	}

	[Fact]
	public void Store_sells_items_for_coins_and_sends_a_short_player_to_the_coin_packs() {
		Host.Start(Returning(12));
		Press("store");
		Assert.True(Shown("medic_items"));
		// medic_1 costs 5 and adds one pack: 12 coins become 7, and the seeded 2 packs become 3.
		Press("medic_1");
		Assert.Equal(new[] { 7, 3 }, new[] { PlayerPrefs.GetInt("total_coins"), PlayerPrefs.GetInt("medic_pack_count") });
		// The store's coin text and the header's coin text both update.
		Assert.Equal(new[] { "7", "7", "3" }, new[] { TextOf("store_coins"), TextOf("coins"), TextOf("medic_count") });
		Assert.Contains("sound: coin (Main Camera)", Engine.sounds);

		Press("airstrike_tab");
		Assert.True(Shown("airstrike_items") && !Shown("medic_items"));
		// airstrike_5 costs more than the 7 coins left, so the not-enough-coins panel opens and
		// both coins and the seeded 2 air strikes are unchanged.
		Press("airstrike_5");
		Assert.True(Shown("nec_panel"));
		Assert.Equal(new[] { 7, 2 }, new[] { PlayerPrefs.GetInt("total_coins"), PlayerPrefs.GetInt("air_strike_count") });
		Press("nec_ok");
		Assert.True(Shown("store_panel") && !Shown("nec_panel"));
		Press("store_back");
		Assert.True(Shown("main_menu_panel") && !Shown("store_panel"));
	}

	[Fact]
	public void Links_banners_share_and_exit() {
		Host.Start(Returning());
		Press("rate_us", "more_games", "more_games1", "privacy", "facebook", "share");
		// The five link buttons open their urls in press order; share opens no url but records the
		// share text followed by the rate-us link.
		Assert.Equal(new[] { links.rate_us_link, links.more_games_link, links.more_games_link1, links.privacy_link, links.fb_link }.Select(u => "url: " + u), Engine.urls);
		Assert.Contains("share: " + Menu.GetComponent<Share>().share_text + " " + links.rate_us_link, Engine.records);

		// Exactly one of the two banners is active, and the test presses whichever one shows.
		bool games = Build.Find("banner_games").activeSelf;
		Assert.NotEqual(games, Build.Find("banner_app").activeSelf);
		Press(games ? "banner_games" : "banner_app");
		Assert.Equal("url: " + (games ? links.more_games_link1 : "https://play.google.com/store/apps/details?id=sniper.games.range"), Engine.urls.Last());
		Host.Run("tick 3.1");
		Assert.Equal("New missions every week", TextOf("banner_text"));
		Press("banner_close");
		Assert.False(Shown("banner_panel"));

		// stay closes the exit panel, and quit sets Engine.quit.
		Press("exit", "stay");
		Assert.True(Shown("main_menu_panel") && !Shown("exit_panel"));
		Press("exit", "quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Tutorial_follows_the_menu_to_its_end_and_is_not_shown_again() {
		var prefs = NewPrefs();
		Host.Start(prefs);
		FirstLaunch("english");
		// Each pair is the button pressed and the hint that must then be the only active child of
		// tutorials.
		var steps = new[] {
			("tut_ok", "tut_settings"), ("settings", "tut_sound"), ("music_off", "tut_settings_back"), ("settings_back", "tut_arsenal"),
			("arsenal", "tut_browse"), ("next_weapon", "tut_buy"), ("buy", "tut_no_coins"), ("tut_no_coins_ok", "tut_get_coins"),
			("get_coins", "tut_coins_back"), ("nec_ok", "tut_prev"), ("prev_weapon", "tut_upgrade"), ("upgrade", "tut_upgrade_back"),
			("upgrade_back", "tut_weapons_back"), ("weapons_back", "tut_play"), ("play", "tut_first_level") };
		foreach (var (button, hint) in steps) {
			Press(button);
			Assert.True(Shown(hint), hint);
			Assert.Single(Build.Find("tutorials").transform.Cast<Transform>(), t => t.gameObject.activeSelf);
		}
		// The tutorial's buy step ended at no-coins, so the 10 coins are unspent.
		Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
		// The last step ends the tutorial, stores Tut_Done=1 and starts level 0 in scene 1.
		Press("first_level");
		Assert.False(tut_manager_for_main_menu.is_tut_running);
		Assert.Equal(1, PlayerPrefs.GetInt("Tut_Done"));
		Assert.Equal(0, GameManager.level_no);
		Host.Run("tick 1.5");
		Assert.Equal(1, Engine.currentSceneIndex);

		// On relaunch with Tut_Done set, the same presses bring up no tutorial.
		Host.Start(prefs);
		Assert.True(Shown("main_menu_panel"));
		Press("settings", "music_on", "settings_back", "arsenal");
		Assert.False(Shown("tutorials") || tut_manager_for_main_menu.is_tut_running);
	}

	[Fact]
	public void Battle_matches_a_random_opponent_or_reports_no_network() {
		Host.Start(Returning());
		var battle = Menu.GetComponent<Battle_UI>();
		Host.Run("net off");
		// With the network off, pvp and next report it and retry tries again, which gives two log
		// lines and the disconnection panel.
		Press("pvp", "next", "retry");
		Assert.True(Shown("disconnection_panel"));
		Assert.Equal(2, Engine.logs.Count(l => l.Contains("network is not available")));
		Press("home");
		Assert.True(Shown("header_panel") && !Shown("disconnection_panel"));
		// Going home leaves the battle status at Wait.
		Assert.Equal(Battle_UI.BattleStatus.Wait, battle.status);

		Host.Run("net on");
		Press("next");
		Host.Run("tick 0.1");
		Assert.True(Shown("battle_match_panel") && Shown("matching"));
		Assert.Equal("Ann", TextOf("my_name"));
		while (battle.status == Battle_UI.BattleStatus.MatchPlayer) Host.Run("tick 0.5");
		Assert.Equal(Battle_UI.BattleStatus.Matched, battle.status);
		Assert.False(Shown("matching"));
		// The match countdown shows between 00:03 and 00:10.
		Assert.Matches("^00:(0[3-9]|10)$", TextOf("match_time"));
		Assert.NotEmpty(TextOf("opponent_name"));
		Assert.Equal(game_data.Instance.oPlayer_name, TextOf("opponent_name"));
		// The opponent's icon is one of the menu's avatar sprites, and its shown name matches
		// game_data.
		Assert.Contains(Build.Find("opponent_icon").GetComponent<Image>().sprite, Menu.avatar);
		Host.Run("tick 1.5");
		Assert.Equal(1, Engine.currentSceneIndex);
		// 1.5 s after matching, scene 1 loads in battle mode.
		Assert.Equal((int)gameMode.battle, game_data.Instance.get_gameMode());
	}
}
