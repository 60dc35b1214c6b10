// Scene 1 "1" (the game), built in code with the objects, tags and wiring the scripts look up: a
// few small levels as plain data, the Player, soldiers, items and panels. Buttons are named so a
// user can `press <name>`; blank placeholder art only.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// Builds scene "1" in code from the Build helpers. Build() makes the prefabs and level prefabs
/// first, then the root objects that scripts find by name or tag, and fills each component's public
/// fields and button callbacks inside the init lambdas, which run during the Add call.
/// </summary>
public static class GameScene {
	/// <summary>
	/// Panels start inactive unless active is true; here only ingame_panel is built active.
	/// </summary>
	static GameObject Panel(string name, GameObject parent, bool active = false) { return B.Obj(name, parent, null, active); }
	/// <summary>
	/// The position is local to parent; for a root (parent null, as with cam_3rd_person or
	/// dummy_player) it is also the world position.
	/// </summary>
	static GameObject At(string name, GameObject parent, float x, float y, float z) {
		var go = B.Obj(name, parent);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	/// <summary>
	/// Fill runs first so that the placeholder children it adds under each script's object are
	/// already part of the object when it becomes a prefab.
	/// </summary>
	static GameObject Prefab(GameObject go) { B.Fill(go); return B.Prefab(go); }
	/// <summary>
	/// Clips("hit_point_", 7) gives hit_point_0 through hit_point_6, each a blank clip of the
	/// default 1-second length.
	/// </summary>
	static AudioClip[] Clips(string name, int n) { return Enumerable.Range(0, n).Select(i => B.Clip(name + i)).ToArray(); }
	// A button whose onClick runs each action in turn, as a wired onClick list does.
	static GameObject Press(string name, GameObject parent, params Action[] onClick) {
		// With a null target, Build.Button adds no listener, so the actions added below are the
		// only behaviour.
		var go = B.Button(name, parent, null, null);
		// The foreach variable is fresh in each iteration, so each listener calls its own action;
		// listeners run in the order given.
		foreach (var a in onClick) go.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => a());
		return go;
	}
	/// <summary>
	/// The Player's Main Camera and cam_3rd_person both use this, and both are tagged MainCamera.
	/// </summary>
	static void CameraWithClicks(GameObject go) {
		B.Add<Camera>(go);
		B.Add<AudioSource>(go);
		B.Add<play_fx>(go);
	}

	// A target board facing the Player: rings of radius 1 to 5 around its center score 11 to 7.
	static void Board(GameObject env, Vector3 at) {
		// The position is local to the level root, and the "shooting_target" tag marks the board
		// for lookups by tag.
		var board = At("board", env, at.x, at.y, at.z);
		board.tag = "shooting_target";
		// A 10 x 10 face reaches 5 units from the center, the same distance as the outermost ring
		// marker.
		B.Add<BoxCollider>(board, c => c.size = new Vector3(10, 10, 0.2f));
		var center = B.Obj("center", board).transform;
		// distance_trans[0..4] are ring1..ring5 at local x = 1..5, so index i is the marker of
		// radius i + 1; center is at the board origin.
		B.Add<cal_board_score>(board, s => { s.center_trans = center; s.distance_trans = Enumerable.Range(1, 5).Select(r => At("ring" + r, board, r, 0, 0).transform).ToArray(); });
		B.Add<target_controller>(board);
	}

	// A level as data (array_start_pos): required score, bullets, time, star time, rings of
	// ring_value or more, bonus bullets for a star, wind; its boards and soldiers (prefab index per
	// spawn point, waves spawn at the same points). Campaign levels hold the intro's trigger.
	static GameObject Level(string name, int score, int bullets, float time, float star_time, int rings, int save, int[] soldiers, GameObject dummy, params Vector3[] boards) {
		// Each level is an unparented root tagged "env" and is then made into a prefab that
		// game_starter receives in its arrays.
		var env = B.Obj(name, null, "env");
		B.Add<array_start_pos>(env, m => {
			m.require_score = score; m.total_bullets = bullets; m.total_time = time; m.star_time = star_time;
			// Every level shares more_than_value 10 and has wind on; only rings and save come from
			// the arguments.
			m.more_than_rings = rings; m.more_than_value = 10; m.save_bullets = save; m.is_wind = true;
			m.number_of_rounds = 3; m.rot_x_limits = new Vector3(60, -60, 0);
			// Entries index prefabs_enemy_objs from game_starter (0 enemy_soldier, 1 paratrooper);
			// level_1's {0, 0} names two plain soldiers.
			m.level_elements = soldiers;
			// Every level gets the same three spawn points: x -10 and 10 at z 40, and x 0 at z 45.
			m.array_enemy_pos = new[] { At("enemy_pos0", env, -10, 0, 40), At("enemy_pos1", env, 10, 0, 40), At("enemy_pos2", env, 0, 0, 45) }.Select(g => g.transform).ToArray();
			m.dummy_player = dummy;
			m.dummy_position = At("dummy_position", env, 3, 10, 0).transform;
		});
		foreach (var b in boards) Board(env, b);
		// A null dummy marks a campaign level; battle_range passes its opponent prefab, so it gets
		// no intro trigger.
		if (dummy == null) {
			var intro = At("intro_trigger", env, 0, 11, -5);
			// Layer 2 is the engine's built-in Ignore Raycast layer, so aiming rays pass through
			// the trigger; the Player and projectiles use it too.
			intro.layer = 2;
			B.Add<BoxCollider>(intro, c => c.isTrigger = true);
		}
		return Prefab(env);
	}

	/// <summary>
	/// Enemy bullets and rockets are the same build: they differ only in is_rocket, and both deal
	/// 50 damage.
	/// </summary>
	static GameObject Projectile(string name, bool rocket) {
		var p = B.Obj(name);
		p.layer = 2;
		// A trigger sphere of radius 0.3 reports overlaps without pushing anything.
		B.Add<SphereCollider>(p, c => { c.isTrigger = true; c.radius = 0.3f; });
		// The kinematic, gravity-free body lets the trigger report contacts while the body itself
		// is not moved by physics.
		B.Add<Rigidbody>(p, r => { r.isKinematic = true; r.useGravity = false; });
		B.Add<enemy_bullet_mover>(p, m => { m.is_rocket = rocket; m.damage = 50; });
		B.Add<projectile_fx>(p);
		return Prefab(p);
	}

	static GameObject Soldier(string name, bool paratrooper, GameObject bullet, GameObject rocket) {
		// The "enemy_soldier" tag is shared by plain soldiers and paratroopers.
		var s = B.Obj(name, null, "enemy_soldier");
		// A 3-unit-tall box centered at y 1.5 spans y 0 to 3 above the soldier's origin.
		B.Add<BoxCollider>(s, c => { c.center = new Vector3(0, 1.5f, 0); c.size = new Vector3(2, 3, 2); });
		B.Add<Rigidbody>(s, r => { r.isKinematic = true; r.useGravity = false; });
		// Only ground soldiers get a NavMeshAgent; paratroopers are built without one.
		if (!paratrooper) B.Add<NavMeshAgent>(s, a => a.speed = 8f);
		// The same name array registers the clips and is given to enemy_controller.animations, so
		// every listed name has a clip of that name.
		var clips = new[] { "idle", "walk", "run", "aim", "die", "fire", "blast_die", "spawn" };
		var anim = B.Add<Animation>(s, a => { foreach (var c in clips) a.AddClip(B.AnimClip(c, 1f), c); });
		var bar = B.Obj("health_bar", s);
		B.Add<Image>(bar);
		// fg is created inside health_bar and given to the controller as its foreground object.
		B.Add<health_bar_controller>(bar, h => h.fg_object = B.Obj("fg", bar));
		var weapon = At("weapon", s, 0, 1.5f, 0);
		// Every soldier can fire rockets; both prefabs come from the shared projectile builds, and
		// the weapon's own transform is the muzzle.
		B.Add<enemy_weapon_controller>(weapon, w => { w.bullet_prefab = bullet; w.rocket_prefab = rocket; w.has_rocket = true; w.min_distance = 200; w.bullet_pos = weapon.transform; });
		// bullet_fire_pos and blood_ins_pos share the weapon point 1.5 units up, and the health
		// bar object is passed as health_dis_contrl.
		B.Add<enemy_controller>(s, e => { e.animations = clips; e.anim = anim; e.bullet_prefab = bullet; e.bullet_fire_pos = weapon.transform; e.blood_ins_pos = weapon.transform; e.health_dis_contrl = bar; e.is_paratrooper = paratrooper; });
		return Prefab(s);
	}

	/// <summary>
	/// Order matters: prefabs come before the objects that hold them, and the clock, Player and
	/// panels come before the game_starter init that takes them.
	/// </summary>
	public static void Build() {
		// The object count before building marks where this scene's objects begin, so the final
		// fill touches only them.
		int first = Engine.objects.Count;
		// The project's script execution order: the level starter's Start comes last, so the
		// soldiers it spawns find the Player before it hides the Player for the third-person intro.
		Engine.executionOrder[typeof(game_starter)] = 100;

		// Prefabs.
		var golden = B.Obj("golden_bullet");
		// The bullet camera is a child of golden_bullet, so it goes into the prefab with it.
		var bulletCam = B.Obj("bullet_cam", golden);
		B.Add<Camera>(bulletCam);
		B.Add<Animation>(bulletCam, a => a.AddClip(B.AnimClip("cam_anim1", 2.9f), "cam_anim1"));
		B.Add<bullet_cam_back>(bulletCam);
		B.Add<AudioSource>(golden);
		B.Add<golden_bullet_fx>(golden);
		// The bullet hole is made into its own prefab inline and stored on the golden bullet's
		// effect controller.
		B.Add<golden_effect_controller>(golden, g => { g.cam_object = bulletCam; g.bullet_hole_obj = Prefab(B.Obj("bullet_hole")); });
		// golden is made into a prefab only after all its children and components exist, so Fill
		// reaches them all.
		Prefab(golden);
		var bullet = Projectile("enemy_bullet", false);
		var rocket = Projectile("rocket", true);
		var soldier = Soldier("enemy_soldier", false, bullet, rocket);
		var paratrooper = Soldier("paratrooper", true, bullet, rocket);
		var jet = B.Obj("air_strike_jet");
		B.Add<air_strike_movement>(jet);
		Prefab(jet);
		var hint = B.Obj("hint_marker");
		B.Add<hint_mover>(hint);
		Prefab(hint);
		// Order here is the index order of env_array. For example, level_0 needs 7 points with 3
		// bullets in 15 s, with a star at 5 s, 1 ring and 1 spare bullet, and has one board at (0,
		// 10, 30) and no soldiers; level_3 asks 30 points from only 2 bullets.
		var levels = new[] {
			Level("level_0", 7, 3, 15, 5, 1, 1, new int[0], null, new Vector3(0, 10, 30)),
			Level("level_1", 18, 4, 15, 5, 1, 2, new[] { 0, 0 }, null, new Vector3(0, 10, 30), new Vector3(12, 10, 40)),
			Level("level_2", 20, 4, 15, 5, 1, 2, new[] { 0, 0 }, null, new Vector3(0, 10, 30)),
			Level("level_3", 30, 2, 15, 5, 1, 1, new int[0], null, new Vector3(0, 10, 30)),
		};
		// The battle range needs score 0 and has 6 bullets, 20 s and two boards. Its opponent
		// prefab takes the dummy slot, and game_starter gets it four times in battle_env_array.
		var range = Level("battle_range", 0, 6, 20, 5, 1, 1, new int[0], Prefab(B.Obj("opponent")), new Vector3(0, 10, 30), new Vector3(12, 10, 40));

		// Sound settings, ads, music and voice.
		B.Add<GameManager1>(B.Obj("GameManager1"));
		// Both scenes share the same ads object build.
		AdsScene.AdsObj();
		var music = B.Obj("ingame_music");
		// playOnAwake is off, so the theme starts only when a script plays it; the 90-second clip
		// loops.
		B.Add<AudioSource>(music, s => { s.clip = B.Clip("ingame_theme", 90f); s.loop = true; s.playOnAwake = false; });
		B.Add<AudioPause>(music, p => p.isMusic = true);
		B.Add<ingame_music>(music);
		var voice = B.Obj("interactive_sound", null, "interactive_sound");
		// The source is kept so the voice player gets the AudioSource on its own object.
		var voiceSource = B.Add<AudioSource>(voice);
		B.Add<interactive_sound_player>(voice, v => {
			v.audio_player = voiceSource;
			// Clip counts: 7 hit_point, and 2 each of kill_them_all and mission_accom.
			v.hit_point = Clips("hit_point_", 7); v.kill_them_all = Clips("kill_them_all_", 2); v.mission_accom = Clips("mission_accom_", 2);
			v.generic_mission_fail = Clips("generic_mission_fail_", 2); v.mans_left = Clips("mans_left_", 3);
		});

		// The round clock, started by the start tap.
		var clockGo = B.Obj("time_controller", null, null, false);
		// The clock is added while its object is inactive; the object goes to game_starter
		// (time_controller_go) and AI_Manager, and the component goes to MouseLook, the fire
		// controller and the shoot button.
		var clock = B.Add<time_controller>(clockGo);

		// The Player: first-person view, gun, scope and fire; its camera is the main camera.
		var player = B.Obj("Player", null, "Player");
		// Same Ignore Raycast layer as the intro trigger and projectiles, so the Player's own
		// collider does not catch aiming rays.
		player.layer = 2;
		// y 10 matches the board height and the dummy_player position.
		player.transform.position = new Vector3(0, 10, 0);
		B.Add<BoxCollider>(player, c => c.size = new Vector3(8, 8, 2));
		// Main Camera is a child, so it moves with the Player; cam_3rd_person also carries the
		// MainCamera tag.
		CameraWithClicks(B.Obj("Main Camera", player, "MainCamera"));
		B.Add<WeaponController>(B.Obj("weapon_controller", player, "weapon_controller"));
		// Four guns, gun0 to gun3; only gun1 starts active (i == 1).
		var guns = Enumerable.Range(0, 4).Select(i => {
			var g = B.Obj("gun" + i, player, null, i == 1);
			// The inner Add returns the Animation, which holds a 0.3-second start_anim, so
			// play_animation.anim points to it.
			B.Add<play_animation>(g, p => p.anim = B.Add<Animation>(g, a => a.AddClip(B.AnimClip("start_anim", 0.3f), "start_anim")));
			return g;
		}).ToArray();
		// The same MouseLook is later given to the in-game tutorial.
		var look = B.Add<MouseLook>(player, m => m.time_controller_script = clock);
		// The AI look component is present but disabled from the start.
		B.Add<MouseLook_AI>(player, m => m.enabled = false);
		B.Add<FPSController>(player);
		// This component is the target of the shoot button, which calls shoot_pressed.
		var fire = B.Add<FPSInputController>(player, f => { f.golden_bullet = golden; f.time_script = clock; });
		B.Add<GunHanddle>(player, h => h.guns = guns);
		// This Gun component is the target of the zoom button.
		var gun = B.Add<Gun>(player);
		B.Add<player_damage_controller>(player);

		// The third-person intro: the camera flies along start_pos and its trigger switches to
		// first person (player_switcher); the dummy player stands for the player meanwhile.
		var cam3 = At("cam_3rd_person", null, 0, 12, -8);
		// A second MainCamera-tagged object exists alongside the Player's camera.
		cam3.tag = "MainCamera";
		CameraWithClicks(cam3);
		// A kinematic body lets the camera's sphere register contacts, such as the intro trigger,
		// while it is moved by move_towards.
		B.Add<Rigidbody>(cam3, r => { r.isKinematic = true; r.useGravity = false; });
		B.Add<SphereCollider>(cam3, c => c.radius = 0.3f);
		B.Add<move_towards>(cam3);
		var startPos = B.Obj("start_pos", null, "start_pos");
		// Waypoints w1 (0, 11, -5) and w2 (0, 10.5, -2) are children of start_pos, in path order.
		B.Add<strat_position>(startPos, s => s.start_pos = new[] { At("w1", startPos, 0, 11, -5), At("w2", startPos, 0, 10.5f, -2) }.Select(g => g.transform).ToArray());
		// It stands at the Player's position (0, 10, 0).
		var dummy = At("dummy_player", null, 0, 10, 0);
		dummy.tag = "dummy_player";
		B.Add<Animator>(dummy);
		B.Add<dummy_player>(dummy, d => d.cam_3rd_person = cam3);
		var destPos = B.Obj("dest_pos", null, "dest_pos");
		// Three destination points: x -6 and 6 at z 20, and x 0 at z 22.
		B.Add<dest_positions>(destPos, d => d.dest_pos = new[] { At("d0", destPos, -6, 0, 20), At("d1", destPos, 6, 0, 20), At("d2", destPos, 0, 0, 22) }.Select(g => g.transform).ToArray());
		// The spawner starts inactive and is also in player_switcher's objs_disable list.
		var spawnerGo = B.Obj("enemy_spawner", null, null, false);
		// The spawner uses the paratrooper prefab; both arrays have four entries, and only index 2
		// has a nonzero number_of_waves.
		B.Add<enemy_spawner>(spawnerGo, s => { s.enemy_soldier_prefab = paratrooper; s.number_of_waves = new[] { 0, 0, 1, 0 }; s.max_number_of_waves = new[] { 4, 4, 4, 4 }; });

		// The in-game GUI and its panels.
		var ui = B.Obj("ingamegui", null, "ingamegui");
		B.Add<Canvas>(ui);
		// InGameGUI is the target of most in-game buttons and is given every panel below.
		var gui = B.Add<InGameGUI>(ui);
		B.Add<GameManager>(ui);
		B.Add<store>(ui);
		B.Add<Wind>(ui);
		B.Add<Share>(ui);

		// The start panel starts hidden; game_starter gets it and its labels.
		var startPanel = Panel("start_panel", ui);
		// Chained assignment: the panel is stored on the GUI and kept as hud for the labels and
		// buttons below.
		var hud = gui.ingame_penel = Panel("ingame_panel", ui, true);
		gui.score_reqscore_text = B.Label("score", hud);
		gui.remain_bullets_text = B.Label("bullets", hud);
		gui.add_bullets_text = B.Label("bonus_bullets", hud);
		gui.time_remain_text = B.Label("time", hud);
		gui.health_value_count = B.Label("health", hud);
		gui.medi_kit_count = B.Label("medic_kits", hud);
		gui.air_strike_count = B.Label("air_strikes", hud);
		// Each popup is a hidden panel under the HUD with its own Text and popup_text.
		GameObject Popup(string name) { var p = Panel(name, hud); B.Add<Text>(p); B.Add<popup_text>(p); return p; }
		gui.score_text_obj = Popup("score_popup");
		gui.time_add_text_obj = Popup("time_popup");
		gui.bullet_add_text_obj = Popup("bullet_popup");
		B.Button("pause", hud, gui, "paused_btn_pressed");
		// One shoot button is shared by the GUI and the clock, and AI_Manager also lists it among
		// objs_to_disable.
		gui.shoot_btn = clock.shoot_btn = B.Button("shoot", hud, fire, "shoot_pressed");
		gui.medic_kit_btn = B.Button("medic_kit", hud, gui, "medi_kit_pressed");
		B.Button("air_strike", hud, gui, "air_strike_pressed");
		// The zoom button sits inside a zoom_panel tagged "zoom_panel", which is active as built.
		B.Button("zoom", B.Obj("zoom_panel", hud, "zoom_panel"), gun, "zoom_pressed");
		// The wind panel is also handed to player_switcher and game_starter.
		var windPanel = Panel("wind_panel", ui);
		gui.windText = B.Label("wind", windPanel);
		gui.arrowIcon = B.Obj("arrow", windPanel).transform;

		var pause = gui.pause_panel = Panel("pause_panel", ui);
		B.Button("resume", pause, gui, "resume_pressed");
		B.Button("restart", pause, gui, "restart_btn_pressed");
		B.Button("home", pause, gui, "home_btn_pressed");

		var success = gui.level_success_panel = Panel("level_success", ui);
		var stars = Enumerable.Range(1, 4).Select(i => Panel("star" + i, success)).ToArray();
		foreach (var s in stars) B.Add<popup_scaling>(s, p => { p.curve = AnimationCurve.Linear(0, 0, 1, 1); p.final_scale_factor = 1; });
		var ticks = Enumerable.Range(1, 4).Select(i => Panel("tick" + i, success)).ToArray();
		foreach (var t in ticks) B.Add<Image>(t);
		// The three end buttons start inactive and become level_success.btns_to_activate. Names
		// like home and restart repeat across panels, and Build.Find returns the first match, so a
		// full path such as ingamegui/level_success/home picks this one.
		var ends = new[] { B.Button("next", success, gui, "next_button_pressed", null, false), B.Button("home", success, gui, "home_btn_pressed", null, false), B.Button("restart", success, gui, "restart_btn_pressed", null, false) };
		// stars and ticks line up by index: star1 with tick1, up to star4 with tick4.
		B.Add<level_success>(success, l => { l.stars = stars; l.ticks = ticks; l.btns_to_activate = ends; });
		var fail = gui.level_fail_panel = Panel("level_fail", ui);
		B.Button("restart", fail, gui, "restart_btn_pressed");
		B.Button("home", fail, gui, "home_btn_pressed");
		B.Button("buy", fail, gui, "buy_button_pressed");
		// The panel is created and stored in the argument, and its only button is reward_ok.
		B.Button("reward_ok", gui.reward_panel = Panel("reward_panel", ui), gui, "reward_okay_pressed");
		B.Button("rank_ok", gui.rank_reward_show_panel = Panel("rank_reward_panel", ui), gui, "rank_reward_show_back");
		var rate = gui.rate_us_panel = Panel("rate_us_panel", ui);
		var rater = B.Add<rate_us_panel>(rate);
		// One press runs the GUI's rate_us_pressed and then the panel's rate_us_ingame_pressed, in
		// that order.
		Press("rate", rate, () => gui.rate_us_pressed(), () => rater.rate_us_ingame_pressed());
		// "Later" calls the panel component's rate_us_pressed rather than the GUI's.
		B.Button("rate_later", rate, rater, "rate_us_pressed");
		var share = gui.share_us_panel = Panel("share_us_panel", ui);
		B.Button("share", share, gui, "share_game");
		B.Button("share_close", share, gui, "share_close_btn");
		B.Button("share_ok", gui.share_added_coins = Panel("share_added_coins", ui), gui, "ok_pressed_share_added_coins");

		// The in-game store (time held while open) and the not-enough-coins panel.
		var nec = gui.nec_panel = Panel("nec_panel", ui);
		// The nec_selection component is added inline and becomes the ok button's target.
		B.Button("nec_ok", nec, B.Add<nec_selection>(nec), "ok_pressed");
		var storePanel = gui.store_panel = Panel("store_panel", ui);
		// The store gets the in-game nec panel to show when coins run short.
		var shop = B.Add<store_selection>(storePanel, s => s.nec_panel = nec);
		// Each count is a label whose show_values writes into that same Text.
		void Count(string name, show_values.value_type type) { var t = B.Label(name, storePanel); B.Add<show_values>(t.gameObject, v => { v.type = type; v.text = t; }); }
		Count("coins", show_values.value_type.coins);
		Count("store_medic_kits", show_values.value_type.medic);
		Count("store_air_strikes", show_values.value_type.airstrike);
		// Declared first so the lambdas capture the variables; both are assigned before any click,
		// so each buy passes its own button, which carries the purchase_meta added below.
		GameObject buyMedic = null, buyStrike = null;
		buyMedic = Press("buy_medic", storePanel, () => shop.buy_medic_pack(buyMedic));
		buyStrike = Press("buy_air_strike", storePanel, () => shop.buy_air_strike_pack(buyStrike));
		// One medic kit costs 20 coins here and one air strike 30.
		B.Add<purchase_meta>(buyMedic, m => { m.number_of_items = 1; m.price = 20; });
		B.Add<purchase_meta>(buyStrike, m => { m.number_of_items = 1; m.price = 30; });
		// Leaving the store calls back_pressed and then shows the HUD again.
		Press("store_back", storePanel, () => shop.back_pressed(), () => hud.SetActive(true));

		var loading = gui.loading_obj = Panel("loading", ui);
		B.Add<loading_text>(loading);

		// The in-game tutorial, shown on the switch to first person until done.
		var tutorial = Panel("tutorial", ui);
		// Steps chain through their buttons: swipe calls zoom_tut, zoom_step calls zooming_tut,
		// zooming_step calls aim_tut, aim calls shoot_tut, and shoot_step calls shoot_tut_com.
		var steps = B.Add<ingame_tutorial>(tutorial, t => t.mouse_look_script = look);
		B.Button("tut_swipe", steps.swipe = Panel("swipe", tutorial), steps, "zoom_tut");
		B.Button("tut_zoom", steps.zoom_panel = Panel("zoom_step", tutorial), steps, "zooming_tut");
		B.Button("tut_zooming", steps.zooming_panel = Panel("zooming_step", tutorial), steps, "aim_tut");
		B.Button("tut_aim", steps.aim = Panel("aim", tutorial), steps, "shoot_tut");
		B.Button("tut_shoot", steps.shoot = Panel("shoot_step", tutorial), steps, "shoot_tut_com");

		// Battle panels (battle mode runs in this scene too).
		var battlePanel = gui.battle_panel = Panel("battle_panel", ui);
		// The leave button only opens the confirm panel through battle_Leave_btn_pressed;
		// leave_yes and keep_playing answer it.
		B.Button("leave", battlePanel, gui, "battle_Leave_btn_pressed");
		var leave = gui.battle_leave_panel = Panel("battle_leave_panel", ui);
		B.Button("leave_yes", leave, gui, "leave_btn_pressed");
		B.Button("keep_playing", leave, gui, "keep_playing_btn_pressed");
		var battleEnd = gui.battle_end_panel = Panel("battle_end_panel", ui);
		B.Button("play_again", battleEnd, gui, "battle_play_again");
		B.Button("home", battleEnd, gui, "home_btn_pressed");

		// Managers.
		B.Add<guided_golden_shot_AI>(B.Obj("AI_Manager", null, "AI_Manager"), a => { a.time_controller = clockGo; a.objs_to_disable = new[] { clockGo, gui.shoot_btn }; });
		B.Add<guided_golden_shot>(B.Obj("guided_golden_shot"));
		// The store item controller gets the air-strike jet prefab.
		B.Add<store_item_controller>(B.Obj("store_item_controller", null, "store_item_controller"), s => s.jet = jet);
		B.Add<tut_manager>(B.Obj("tut_manager", null, "tut_manager"), t => t.enemy_hint_obj = hint);
		// On the switch to first person, player_switcher gets the Player and enemy spawner as
		// objs_disable, plus the tutorial and wind panels.
		B.Add<player_switcher>(B.Obj("player_switcher", null, "player_switcher"), p => { p.objs_disable = new[] { player, spawnerGo }; p.tutorial_panel = tutorial; p.wind_panel = windPanel; });
		// One unparented env_pos at the origin serves as the position for all four levels.
		var envPos = B.Obj("env_pos").transform;
		B.Add<game_starter>(B.Obj("game_starter"), s => {
			// This order fixes level_elements indices: 0 is a ground soldier, 1 a paratrooper.
			s.prefabs_enemy_objs = new[] { soldier, paratrooper };
			s.env_array = levels;
			// The same range prefab and position fill all four slots, matching the four campaign
			// levels.
			s.battle_env_array = new[] { range, range, range, range };
			s.env_array_pos = new[] { envPos, envPos, envPos, envPos };
			s.start_panel = startPanel;
			s.level_show_text = B.Label("level", startPanel);
			s.require_score_text = B.Label("required_score", startPanel);
			s.save_bullets_text = B.Label("bonus_bullets_for_star", startPanel);
			s.more_then_rings_text = B.Label("rings_for_star", startPanel);
			s.more_then_ring_no_text = B.Label("ring_value", startPanel);
			s.remaining_time = B.Label("star_time", startPanel);
			// The start button calls start_the_game on this starter.
			B.Button("start", startPanel, s, "start_the_game");
			s.wind_panel = windPanel;
			s.Battle_panel = battlePanel;
			s.time_controller_go = clockGo;
		});

		// Only roots created after the recorded count are filled, and each fill reaches every
		// child; ToList fixes the list before filling.
		foreach (var root in Engine.objects.Skip(first).Where(g => g.transform.parent == null).ToList()) B.Fill(root);
	}
}
