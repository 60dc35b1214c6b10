// Scene 0 "main_menu", built in code with the objects, tags and wiring the scripts look up.
// Buttons are named so a user can `press <name>`; blank placeholder art only.
using System;
using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// Builds scene 0 "main_menu" in code: managers and cameras, one canvas of inactive panels, and a
/// separate "menu" root holding main_menu_1, Battle_UI and Share, which most buttons call by method
/// name. Shared objects such as the header, nec panel and dummy are made once and handed to several
/// components.
/// </summary>
public static class MainMenuScene {
	/// <summary>
	/// Menu panels always start inactive; the optional tag is used for store, nec and the menu
	/// tutorial.
	/// </summary>
	static GameObject Panel(string name, GameObject parent, string tag = null) { return B.Obj(name, parent, tag, false); }
	static GameObject Press(string name, GameObject parent, Action onClick) {
		var go = B.Button(name, parent, null, null);
		// The action becomes the button's only listener, since the target given to Build.Button is
		// null.
		go.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(onClick.Invoke);
		return go;
	}
	/// <summary>
	/// Items start hidden, and a "text" child label is added only for non-empty text.
	/// </summary>
	static GameObject Item(string name, GameObject parent, string text = "") { var go = B.Obj(name, parent, null, false); if (text != "") B.Label("text", go, text); return go; }
	/// <summary>
	/// Makes one blank sprite per name, in the given order.
	/// </summary>
	static Sprite[] Sprites(params string[] names) { return Array.ConvertAll(names, B.Sprite); }

	public static void Build() {
		// First, so the saved mutes hold before the music starts.
		B.Add<GameManager1>(B.Obj("GameManager1"));
		// read_date is not in the final fill list, so its fields are left as built.
		B.Add<read_date>(B.Obj("read_date"));
		B.Add<UnityEngine.EventSystems.EventSystem>(B.Obj("EventSystem"));
		AdsScene.AdsObj();
		// The main camera holds the click and coin sounds through play_fx.
		var camGo = B.Obj("Main Camera", null, "MainCamera");
		B.Add<Camera>(camGo);
		B.Add<AudioSource>(camGo);
		B.Add<play_fx>(camGo, f => { f.click_sound = B.Clip("click"); f.click2_sound = B.Clip("click2"); f.coin_sound = B.Clip("coin"); f.weapon_sound = B.Clip("weapon_select"); });
		var music = B.Obj("menu_music");
		// The menu theme is a looping 90-second blank clip.
		B.Add<AudioSource>(music, s => { s.clip = B.Clip("menu_theme", 90f); s.loop = true; });
		B.Add<AudioPause>(music, p => p.isMusic = true);
		// A plain object shared as dummy_player by main_menu_1, store_selection and nec_selection.
		var dummy = B.Obj("dummy_player");
		var uiCam = B.Obj("UI_Camera");
		B.Add<Camera>(uiCam);
		Transform View(string name, float x, float z) { var t = B.Obj(name).transform; t.position = new Vector3(x, 0, z); return t; }
		// zooming_position index 0 is the overview at (0, 0, -6), then zoom, stabilizer and clip;
		// the view_back buttons pass 0 to return to the overview.
		var mover = B.Add<moveCamera>(uiCam, m => m.zooming_position = new[] { View("overview", 0, -6), View("zoom_view", 0.5f, -2), View("stabilizer_view", -0.5f, -2), View("clip_view", 0, -1.5f) });
		// Camera moving starts disabled.
		mover.enabled = false;

		var ui = B.Obj("Canvas");
		var canvas = B.Add<Canvas>(ui);
		// menuGo is a root outside the canvas; it is filled separately at the end.
		var menuGo = B.Obj("menu");
		var menu = B.Add<main_menu_1>(menuGo);
		var battle = B.Add<Battle_UI>(menuGo);
		B.Add<Share>(menuGo);
		// The same four avatar sprites are reused by the matchmaking UI.
		menu.avatar = Sprites("avatar_0", "avatar_1", "avatar_2", "avatar_3");
		menu.dummy_player = dummy;

		// Header: profile, coins, store, coin packs, exit.
		var header = menu.header_panel = battle.header_panel = Panel("header_panel", ui);
		menu.player_name = B.Label("player_name", header);
		menu.player_continent = B.Label("player_continent", header);
		menu.player_rank = B.Label("player_rank", header);
		menu.player_image = B.Add<Image>(B.Obj("player_image", header));
		menu.rank_bar = B.Add<Image>(B.Obj("rank_bar", header));
		// The coin counter writes into a Text on its own object.
		B.Add<show_values>(B.Obj("coins", header), v => { v.type = show_values.value_type.coins; v.text = B.Add<Text>(v.gameObject); });
		B.Button("store", header, menu, "open_store_panel");
		B.Button("get_coins", header, menu, "open_nec_panel");
		// The exit button is also given to nec_selection as header_close_btn.
		menu.header_close_btn = B.Button("exit", header, menu, "exit");

		// Main menu.
		var main = menu.main_menu_panel = Panel("main_menu_panel", ui);
		// The six titles follow the order of the language buttons: portugues, english, espanol,
		// francais, deutsch, arabic. The Text sits on the language_changer's own object.
		B.Add<language_changer>(B.Obj("title", main), l => { B.Add<Text>(l.gameObject); l.texts = new[] { "FRANCO-ATIRADOR", "SNIPER", "FRANCOTIRADOR", "TIREUR D'ÉLITE", "SCHARFSCHÜTZE", "قناص" }; });
		// The localized label is a child of the play button, not the button itself.
		B.Add<language_changer>(B.Obj("label", B.Button("play", main, menu, "play_btn_presssed")), l => { B.Add<Text>(l.gameObject); l.texts = new[] { "JOGAR", "PLAY", "JUGAR", "JOUER", "SPIELEN", "العب" }; });
		B.Button("pvp", main, menu, "pvp_btn_presssed");
		B.Button("arsenal", main, menu, "arsenal_btn_pressed");
		B.Button("settings", main, menu, "setting_btn_pressed");
		B.Button("rate_us", main, menu, "rate_us_btn_pressed");
		B.Button("more_games", main, menu, "more_game_pressed");
		B.Button("share", main, menu, "share_game");
		B.Button("privacy", main, menu, "privacy_btn");
		B.Button("facebook", main, menu, "fb");
		B.Button("language", main, menu, "language_change");
		// This button is marked as the remove-ads button for can_enable.
		B.Add<can_enable>(B.Button("remove_ads", main, menu, "remove_ads"), c => c.is_remove_button = true);
		// The adv panel is shared by the menu, Battle_UI and nec_selection.
		var adv = menu.adv_panel = battle.adv_panel = Panel("adv_panel", ui);
		B.Button("more_games1", adv, menu, "open_more_games1");

		// Exit dialog (share_panel), its "stay" wired straight to the panels as the editor allows.
		var exit = menu.share_panel = menu.rate_us_panel = Panel("exit_panel", ui);
		B.Add<rate_us_panel>(exit);
		B.Label("question", exit, "Leave the game?");
		B.Button("quit", exit, menu, "close_main_menu_pressed");
		B.Button("exit_rate", exit, menu, "rate_us_btn_pressed");
		// "Stay" swaps the panels directly, without calling a menu method.
		Press("stay", exit, () => { exit.SetActive(false); main.SetActive(true); });

		// First launch: languages, then the player's info.
		var langs = menu.languages_panel = Panel("languages_panel", ui);
		string[] languages = { "portugues", "english", "espanol", "francais", "deutsch", "arabic" };
		// Each button passes its index, so "english" calls language_selection_panel(1).
		for (int i = 0; i < languages.Length; i++) B.Button(languages[i], langs, menu, "language_selection_panel", i);
		var info = menu.get_info_panel = Panel("info_panel", ui);
		// Five continent flags, in the order of the file-style names.
		var input = B.Add<Getting_Input>(info, g => g.flags = Sprites("01.Asia", "02.Africa", "03.Europe", "04.America", "05.Oceania"));
		// Finished typing in the name field is sent to GetInput.
		B.Add<InputField>(B.Obj("name_input", info)).onEndEdit.AddListener(input.GetInput);
		// The caption label is a child of the dropdown.
		input.dropdown = B.Add<Dropdown>(B.Obj("continent", info), d => d.captionText = B.Label("caption", d.gameObject));
		input.dropdown.onValueChanged.AddListener(input.Dropdown_indexChanged);
		B.Button("info_ok", info, menu, "back_from_info");

		// Settings: music and sound (0 shown while on, 1 while muted), icons, sensitivity.
		var settings = menu.setting_menu_panel = Panel("settings_panel", ui);
		// image_1 is the on icon and image_2 the off icon.
		var musicIcon = B.Add<sprite_switch>(B.Obj("music_icon", settings), s => { B.Add<Image>(s.gameObject); s.image_1 = B.Sprite("music_on_icon"); s.image_2 = B.Sprite("music_off_icon"); });
		var soundIcon = B.Add<sprite_switch>(B.Obj("sound_icon", settings), s => { B.Add<Image>(s.gameObject); s.image_1 = B.Sprite("sound_on_icon"); s.image_2 = B.Sprite("sound_off_icon"); });
		// Index 0 is the off button and index 1 the on button, for both music and sound.
		menu.music_buttons = new[] { B.Button("music_off", settings, menu, "music_clicked_off"), B.Button("music_on", settings, menu, "music_clicked_on") };
		menu.sound_buttons = new[] { B.Button("sound_off", settings, menu, "sound_clicked_off"), B.Button("sound_on", settings, menu, "sound_clicked_on") };
		// These listeners are added after Build.Button's, so a click runs the menu handler first
		// and then swaps the icon; sound buttons use sprite_swap2.
		foreach (var b in menu.music_buttons) b.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(musicIcon.sprite_swap);
		foreach (var b in menu.sound_buttons) b.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(soundIcon.sprite_swap2);
		var sens = B.Add<sensitivity_value>(settings, s => s.sen_slider = B.Add<Slider>(B.Obj("sensitivity", settings)));
		// The slider value is ignored, and on_slider_change is called on each change.
		sens.sen_slider.onValueChanged.AddListener(v => sens.on_slider_change());
		B.Button("settings_back", settings, menu, "back_of_setting_pressed");

		// Loading screen.
		var loading = menu.loading_panel = Panel("loading_panel", ui);
		// Two tips, each a hidden item with its text label.
		B.Add<loading_text>(loading, l => { l.loading_string = B.Label("loading", loading); l.percentage_loaded = B.Label("percent", loading); l.tips = new[] { Item("tip_1", loading, "Hold your breath before the shot."), Item("tip_2", loading, "Wind pushes the bullet: aim against it.") }; });

		// Missions: 1 always open, 1-3 by total stars.
		var missions = menu.mission_selection_panel = Panel("mission_selection_panel", ui);
		// Both arrays hold three entries, one for each of missions 1 to 3.
		var mlock = B.Add<mission_sel_locking>(missions, m => { m.mission_unlocked = new GameObject[3]; m.mission_locked = new GameObject[3]; });
		// The first level button passes 0 and has no lock entry.
		B.Button("first_level", missions, menu, "mission_btn_pressed", 0);
		for (int i = 0; i < 3; i++) {
			// Slot i holds mission i + 1, and the button passes i + 1; for example, slot 0 is
			// mission_1 with argument 1.
			mlock.mission_unlocked[i] = B.Button("mission_" + (i + 1), missions, menu, "mission_btn_pressed", i + 1);
			mlock.mission_locked[i] = Item("mission_" + (i + 1) + "_locked", missions, "LOCKED");
		}
		B.Add<show_values>(B.Obj("stars", missions), v => { v.type = show_values.value_type.stars; v.text = B.Add<Text>(v.gameObject); });
		B.Button("mission_back", missions, menu, "back_of_mission_pressed");

		// Levels 1-15 of the picked mission (slot 0 unused).
		var levels = menu.level_selection_panel = Panel("level_selection_panel", ui);
		// Arrays have 16 entries so that level numbers 1 to 15 index them directly.
		var llock = B.Add<level_selection_locking>(levels, l => { l.loading_panel = loading; l.header_panel = header; l.unlocked_levels = new GameObject[16]; l.locked_levels = new GameObject[16]; l.glimmer_effect = new GameObject[16]; });
		for (int i = 1; i <= 15; i++) {
			// Level buttons start hidden and pass their level number.
			var slot = llock.unlocked_levels[i] = B.Button("level_" + i, levels, menu, "level_btn_pressed", i, false);
			// Each level slot has three hidden star items.
			B.Add<star_activator>(slot, s => s.stars = new[] { Item("star_1", slot), Item("star_2", slot), Item("star_3", slot) });
			llock.locked_levels[i] = Item("locked_" + i, levels);
			llock.glimmer_effect[i] = Item("glimmer_" + i, levels);
		}
		// The play button is wired to the level locking component, not the menu.
		menu.play_Button = B.Button("play_level", levels, llock, "play_btn_pressed");
		B.Button("level_back", levels, menu, "back_of_level_selection_pressed");

		// A short "not enough coins" note over weapons and upgrades, leading to the coin packs.
		var noCoins = Panel("no_coins_panel", ui);
		B.Label("text", noCoins, "Not enough coins");
		// OK only hides the note.
		Press("no_coins_ok", noCoins, () => noCoins.SetActive(false));
		// Get hides the note and then opens the coin packs through the menu.
		Press("no_coins_get", noCoins, () => { noCoins.SetActive(false); menu.open_nec_panel(); });

		// Weapon selection: cards 1-4, each with its price, buy, equip, upgrade and saved bars.
		var weapons = menu.Weapon_Selection = Panel("Weapon_Selection", ui);
		// The upgrade panel is created first so weapon_selection can reference it.
		var upgrade = menu.Weapon_Upgarde_panel = Panel("Weapon_Upgrade_panel", ui);
		// guns has 5 slots so that weapon numbers 1 to 4 index it directly.
		var ws = B.Add<weapon_selection>(weapons, w => { w.main_menu_panel = main; w.battle_UI = menuGo; w.weapons_upgrade_panel = upgrade; w.not_enough_coinobj = noCoins; w.guns = new GameObject[5]; w.total_coins_text = B.Label("weapon_coins", weapons); });
		string[] tracks = { "", "zoom", "stabilizer", "clipsize" };
		// Price is indexed by weapon number: 1 is free, 2 costs 20, 3 costs 60 and 4 costs 120.
		int[] prices = { 0, 0, 20, 60, 120 };
		for (int n = 1; n <= 4; n++) {
			var card = ws.guns[n] = B.Obj("gun_" + n, weapons, null, false);
			// init runs inside Add, so the current n is read now; a lambda run later would see the
			// loop variable's final value.
			B.Add<guns>(card, g => g.this_weapon_no = n);
			var price = B.Label("price", card, prices[n].ToString());
			// The buy button passes its card's price label as the argument.
			B.Button("buy", card, ws, "buy_weapon", price);
			B.Button("upgrade", card, ws, "upgrade_btn_pressed", n);
			var equip = B.Add<equip_weapon_buttons>(card, e => e.equiped_btn_obj = B.Label("equipped", card, "EQUIPPED").gameObject);
			equip.equip_btn_obj = B.Button("equip", card, equip, "btn_equip");
			// Bars are named zoom_bar, stabilizer_bar and clipsize_bar, and their inventory_name
			// uses the same lowercase track names.
			for (int t = 1; t <= 3; t++) B.Add<bar_fill>(B.Obj(tracks[t] + "_bar", card), f => { f.inventory_name = tracks[t]; f.weapon_number = n; });
		}
		B.Button("next_weapon", weapons, ws, "next_weapon_btn_click");
		B.Button("prev_weapon", weapons, ws, "prev_weapon_btn_click");
		B.Button("next", weapons, ws, "next_pressed");
		B.Button("weapons_back", weapons, ws, "back_pressed");

		// Weapon upgrade: per gun the turning model, three tracks named as moveCamera finds them.
		var wu = B.Add<weapons_upgrade>(upgrade, u => { u.m_canvas = canvas; u.battle_UI = menuGo; u.weapons_selection_panel = weapons; u.guns = new GameObject[5]; });
		// One Text is both the coin counter's text and wu.total_coins_text; wu is already assigned
		// when this init runs.
		B.Add<show_values>(B.Obj("upgrade_coins", upgrade), v => { v.type = show_values.value_type.coins; wu.total_coins_text = v.text = B.Add<Text>(v.gameObject); });
		wu.back_btn = B.Button("upgrade_back", upgrade, wu, "back_pressed");
		// Object names use trackObjs ("Clip_size"), while inventory_name uses tracks ("clipsize").
		string[] trackObjs = { "", "zoom", "stabilizer", "Clip_size" }, viewBtns = { "", "zoom_btn", "stab_btn", "clip_btn" }, upBtns = { "", "zoom_upgrade", "stab_upgrade", "clip_upgrade" };
		for (int n = 1; n <= 4; n++) {
			// Upgrade guns are tagged "upgrade_gun" and start hidden.
			var gun = wu.guns[n] = B.Obj("upgrade_gun_" + n, upgrade, "upgrade_gun", false);
			// Arrays have 4 entries so that track numbers 1 to 3 index them; slot 0 stays empty.
			var onOff = B.Add<buttons_on_off>(gun, o => { o.buttons = new GameObject[4]; o.upgrade_buttons = new GameObject[4]; o.upgrade_price = new GameObject[4]; });
			// The model child is tagged "weapon" and turned by rotating.
			B.Add<rotating>(B.Obj("weapon_" + n, gun, "weapon"));
			for (int t = 1; t <= 3; t++) {
				var track = B.Obj(trackObjs[t], gun);
				// The upgrade price for levels 2 and 3 is 15 and 30 coins.
				var inv = B.Add<inventory>(track, i => { i.inventory_name = tracks[t]; i.weapon_number = n; i.upgrade_prices = new[] { 0, 0, 15, 30 }; i.not_enough_coinobj = noCoins; });
				inv.blips = new GameObject[4];
				// Each blip is a hidden item with an Animator, filling blips[0..3].
				for (int k = 0; k < 4; k++) B.Add<Animator>(inv.blips[k] = Item("blip_" + k, track));
				// The price label is stored on both the inventory and buttons_on_off, at the
				// track's index.
				onOff.upgrade_price[t] = (inv.upgrade_price_text = B.Label(tracks[t] + "_price", gun)).gameObject;
				onOff.upgrade_buttons[t] = inv.upgrade_btn = B.Button(upBtns[t], gun, inv, "upgrade_pressed");
				// The view button passes the track number to active_on.
				onOff.buttons[t] = B.Button(viewBtns[t], gun, onOff, "active_on", t);
			}
			B.Button("view_back", gun, mover, "new_target_is", 0);
		}

		// Store: medic packs and air strikes for coins, in tabs.
		var store = menu.store_panel = Panel("store_panel", ui, "store");
		var nec = menu.nec_panel = Panel("nec_panel", ui, "nec");
		// Slots 2 and 3 are null; the final Fill replaces them with hidden placeholder objects
		// named store_item_2 and store_item_3.
		var ss = B.Add<store_selection>(store, s => { s.main_menu_panel = main; s.dummy_player = dummy; s.nec_panel = nec; s.battle_UI = menuGo; s.store_item = new[] { Item("medic_items", store), Item("airstrike_items", store), null, null }; });
		string[] kinds = { "medic", "airstrike" };
		for (int k = 0; k < 2; k++) {
			// Tab k passes k, with 0 for medic and 1 for air strike.
			B.Button(kinds[k] + "_tab", store, ss, "button_item_clicked", k);
			B.Add<show_values>(B.Obj(kinds[k] + "_count", store), v => { v.type = k == 0 ? show_values.value_type.medic : show_values.value_type.airstrike; v.text = B.Add<Text>(v.gameObject); });
			// The packs are medic 1 for 5 coins and 5 for 20, and air strike 1 for 8 and 5 for 30.
			foreach (var (count, price) in new[] { (1, k == 0 ? 5 : 8), (5, k == 0 ? 20 : 30) }) {
				// The buy button sits under its tab's items object and has no target of its own.
				var buy = B.Button(kinds[k] + "_" + count, ss.store_item[k], null, null);
				B.Add<purchase_meta>(buy, m => { m.number_of_items = count; m.price = price; m.text_label = B.Label("price", buy); });
				// The conditional runs now and picks one lambda; the lambdas use only the
				// per-iteration buy, not the loop variable k.
				buy.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(k == 0 ? () => ss.buy_medic_pack(buy) : () => ss.buy_air_strike_pack(buy));
			}
		}
		B.Add<show_values>(B.Obj("store_coins", store), v => { v.type = show_values.value_type.coins; ss.total_coins_label = v.text = B.Add<Text>(v.gameObject); });
		B.Button("store_back", store, ss, "back_pressed");

		// Coin packs (nec: not enough coins), bought through ads_obj.
		var ns = B.Add<nec_selection>(nec, s => { s.adv_panel = adv; s.main_menu_panel = main; s.header_close_btn = menu.header_close_btn; s.dummy_player = dummy; s.coins_count = new[] { 100, 250, 600, 1500, 4000, 10000 }; s.buy_prices = new[] { "0.99", "1.99", "3.99", "7.99", "14.99", "29.99" }; s.pack_coins_text_fields = new Text[6]; s.pack_price_text_fields = new Text[6]; });
		// These words complete the method names, so pack 4 calls buy_coins_pack_fourth.
		string[] packs = { "one", "two", "three", "fourth", "fifth", "sixth" };
		for (int p = 0; p < 6; p++) {
			var pack = B.Button("pack_" + (p + 1), nec, ns, "buy_coins_pack_" + packs[p]);
			// The label fields follow the pack index from 0 to 5.
			ns.pack_coins_text_fields[p] = B.Label("pack_coins", pack);
			ns.pack_price_text_fields[p] = B.Label("pack_price", pack);
		}
		B.Button("nec_ok", nec, ns, "ok_pressed");

		// Banner with its rotating phrases and links.
		var banner = menu.banner_panel = B.Obj("banner_panel", ui);
		var cb = B.Add<custom_banner>(banner);
		// The banner timer cycles through three phrases in its text field.
		var timer = B.Add<custom_banner_timer>(banner, t => { t.text_field = B.Label("banner_text", banner); t.pharses = new[] { "New missions every week", "Play our other games", "Follow us for news" }; });
		// The games banner calls the timer's method, and the app banner passes a string to
		// open_link.
		cb.banners = new[] { B.Button("banner_games", banner, timer, "more_game_pressed_1"), B.Button("banner_app", banner, cb, "open_link", "sniper.games.range") };
		B.Button("banner_close", banner, cb, "close_btn_banner");

		// Battle: matchmaking panel and the no-network panel.
		var match = Panel("battle_match_panel", ui);
		// The match UI is stored on Battle_UI and reuses the menu's avatars.
		battle.battle_MatchUI_panel = B.Add<UI_Battle_MatchPlayerUI>(match, m => {
			m.avatar = menu.avatar;
			m.mPlayerName = B.Label("my_name", match); m.oPlayerName = B.Label("opponent_name", match); m.matchTimeText = B.Label("match_time", match);
			m.mPlayerIcon = B.Add<Image>(B.Obj("my_icon", match)); m.oPlayerIcon = B.Add<Image>(B.Obj("opponent_icon", match));
			m.matchingUI = Item("matching", match, "Searching for an opponent");
		});
		// The no-network panel offers retry and home through Battle_UI.
		var offline = battle.disconnection_panel = Panel("disconnection_panel", ui);
		B.Label("text", offline, "No network");
		B.Button("retry", offline, battle, "retry");
		B.Button("home", offline, battle, "back_to_home");

		// Main-menu tutorial: one hint per step, started by back_from_info.
		var tut = menu.tutorials = Panel("tutorials", ui, "tut_manager_for_main_menu");
		// Each tutorial step is a hidden item whose message is its label.
		var tm = B.Add<tut_manager_for_main_menu>(tut);
		tm.first_Screeen = Item("tut_welcome", tut, "Welcome, sniper! Let's look around.");
		// Only the welcome and no-coins steps have buttons of their own.
		B.Button("tut_ok", tm.first_Screeen, tm, "first_Screen_Clicked");
		tm.main_menu_tut_settings_btn = Item("tut_settings", tut, "Open the settings.");
		tm.setting_Sound_Btn = Item("tut_sound", tut, "Turn music or sound on or off.");
		tm.setting_back_btn = Item("tut_settings_back", tut, "Go back.");
		tm.weapon_selection_panel = Item("tut_arsenal", tut, "Open the arsenal.");
		tm.weapon_Selection_Right_Left_Btn = Item("tut_browse", tut, "Browse the weapons.");
		tm.weapon_Selection_buy_btn = Item("tut_buy", tut, "Buy this weapon.");
		tm.not_Coins_panel = Item("tut_no_coins", tut, "Not enough coins yet.");
		B.Button("tut_no_coins_ok", tm.not_Coins_panel, tm, "back_to_Unlocked_weapon");
		tm.weapon_Selection_coins_Btn = Item("tut_get_coins", tut, "Coins come from coin packs.");
		tm.weapon_Selection_coins_Back = Item("tut_coins_back", tut, "Close the coin packs.");
		tm.weapon_Selection_Unlocked_weapon = Item("tut_prev", tut, "Go back to your weapon.");
		tm.weapon_upgrade_panel = Item("tut_upgrade", tut, "Open the upgrades.");
		tm.weapon_upgrade_back = Item("tut_upgrade_back", tut, "Go back.");
		tm.weapon_selection_back = Item("tut_weapons_back", tut, "Back to the menu.");
		tm.campaign_btn = Item("tut_play", tut, "Play the campaign.");
		tm.mission_Selection_Btn = Item("tut_first_level", tut, "Start your first mission.");

		// Only these four roots are filled; GameManager1, read_date, EventSystem, the music, the
		// dummy and the camera view objects are left as built.
		foreach (var root in new[] { ui, menuGo, camGo, uiCam }) B.Fill(root);
	}
}
