/*
 * Drives scene 1 end to end through Host. Each test seeds its own prefs file, starts the host,
 * then sends press, drag and tick commands. It then checks shown objects, texts, PlayerPrefs and
 * what Engine recorded. Aim turns a world point into the drag that faces it, and Sighted raycasts
 * from the camera to learn which object and ring a shot would hit, so results can be predicted
 * before firing. The tests share static state (PlayerPrefs, Time.timeScale, GameManager.level_no
 * and Engine's lists), so the assembly turns off parallel test runs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The game scene (campaign levels, enemies, items, pause and sound), played through the host's
// scene "1" as a user does.
public class GameSceneTests : IDisposable {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets a fresh file, and Dispose
	/// deletes it.
	/// </summary>
	readonly string prefs = NewPrefs("game");
	// No script failed on the way (the host logs a script's exception and goes on).
	public void Dispose() { File.Delete(prefs); Assert.DoesNotContain(Engine.logs, l => l.StartsWith("error")); }

	// Scene 1 at a level as the menu leaves it: the level picked, the progress it seeds, and `saved`.
	void Play(int level, params (string key, object value)[] saved) {
		// PlayerPrefs is pointed at this test's file before any key is seeded, and Host.Start is
		// given the same path.
		PlayerPrefs.path = prefs;
		// Later assertions read single characters of this string, such as index 15 after a win, so
		// it is seeded long enough to hold those slots.
		PlayerPrefs.SetString("stars_value1", new string('0', 101));
		PlayerPrefs.SetInt("armour_selected", -1);
		// Ints are stored with SetInt and everything else is cast to string; a value of any other
		// type throws InvalidCastException here.
		foreach (var (key, value) in saved) { if (value is int i) PlayerPrefs.SetInt(key, i); else PlayerPrefs.SetString(key, (string)value); }
		// The fixed seed makes the host's random choices repeat from run to run.
		UnityEngine.Random.InitState(3);
		Host.Start(prefs, 1);
		// Level 0 keeps the level the start left. Any other level is written to
		// GameManager.level_no, and scene 1 is reloaded and stepped once so the new level is
		// built.
		if (level > 0) { GameManager.level_no = level; Engine.LoadScene(1); Engine.Step(); }
	}

	static string Run(string command) { return Host.Run(command); }
	/// <summary>
	/// Taps start, then runs three seconds of play before the test acts.
	/// </summary>
	static void TapToPlay() { Press("start"); Run("tick 3"); }
	static T One<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
	/// <summary>
	/// Invariant culture keeps the decimal point as '.' in command text on any machine locale.
	/// </summary>
	static string F(float v) { return v.ToString(CultureInfo.InvariantCulture); }

	// Drags the view onto a point as a user does: the drag that turns the camera toward it.
	static void Aim(Vector3 point) {
		var look = Build.Find("Player").GetComponent<MouseLook>();
		var d = point - Camera.main.transform.position;
		// Yaw is measured from +z toward +x and pitch from the horizontal plane, both in degrees;
		// a point 1 right and 1 ahead gives yaw 45 and pitch 0.
		float yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, pitch = Mathf.Atan2(d.y, new Vector2(d.x, d.z).magnitude) * Mathf.Rad2Deg;
		// At 60 degrees of field of view this is 0.1 degree per pixel, so a 30-degree turn needs a
		// 300-pixel drag; zooming to 30 halves that.
		float degreesPerPixel = Camera.main.fieldOfView / 600f;
		// The drag covers only the difference from MouseLook's current angles, so repeated Aims
		// stay correct wherever the view already points.
		Run("drag " + F((yaw - look.rotationXtemp) / degreesPerPixel) + " " + F((pitch - look.rotationYtemp) / degreesPerPixel));
		// Half a second of play lets the look script apply the drag before the view is read.
		Run("tick 0.5");
	}

	// What the camera looks at now, and the ring a shot there scores.
	static GameObject Sighted(out int ring) {
		var cam = Camera.main.transform;
		// The return value is ignored; on a miss the default hit has a null collider, which the
		// next line turns into a null target.
		Physics.Raycast(cam.position, cam.forward, out var hit);
		var target = hit.collider != null ? hit.collider.gameObject : null;
		// Only objects tagged shooting_target are scored, through the same bullet_hit_at the board
		// test checks; anything else, or nothing, gives ring 0.
		ring = target != null && target.CompareTag("shooting_target") ? target.GetComponent<target_controller>().bullet_hit_at(hit.point) : 0;
		return target;
	}

	[Fact]
	public void Level_start_holds_time_until_the_tap_then_runs_clock_hints_and_tutorial() {
		Play(1);
		// Time stays frozen until the tap, so the shot below leaves the count at 4.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("18", TextOf("required_score"));
		Assert.Equal("4", TextOf("bullets"));
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("enemy_soldier").Length);
		Press("shoot");
		Assert.Equal("4", TextOf("bullets"));

		Press("start");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("start_panel"));
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<hint_mover>().Length);
		Run("tick 3");
		// Three seconds after the tap, the 15-second clock shows 12.
		Assert.Equal("00:12", TextOf("time"));
		Assert.True(Shown("Player") && !Shown("cam_3rd_person"));
		Assert.True(Shown("swipe"));
		// Pressing every tutorial step in order ends the tutorial and stores tutorial=1.
		Press("tut_swipe", "tut_zoom", "tut_zooming", "tut_aim", "tut_shoot");
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		Assert.DoesNotContain(new[] { "swipe", "zoom_step", "zooming_step", "aim", "shoot_step" }, n => Shown(n));
	}

	[Fact]
	public void Drags_turn_the_view_zoom_narrows_it_and_a_shot_scores_its_ring_as_the_golden_bullet() {
		Play(1);
		TapToPlay();
		var player = Build.Find("Player").transform;
		float yaw = player.eulerAngles.y;
		Run("drag 300 0");
		Run("tick 0.5");
		// DeltaAngle handles wrap past 360, so a turn from 350 to 20 counts as 30 degrees.
		Assert.InRange(Mathf.DeltaAngle(yaw, player.eulerAngles.y), 20f, 40f);
		// Taking the board with the smallest x keeps the choice stable when the scene holds
		// several boards.
		var board = GameObject.FindGameObjectsWithTag("shooting_target").OrderBy(b => b.transform.position.x).First();
		Aim(board.transform.position);
		Press("zoom");
		Assert.True(Gun.Zooming);
		Assert.Equal(30f, Camera.main.fieldOfView);

		// The ring is read before firing, so the score, bonus bullets and time bonus below can all
		// be predicted from it.
		Assert.Same(board, Sighted(out int ring));
		Assert.InRange(ring, 7, 11);
		Press("shoot");
		// The clock is sampled just after the shot; it must not move while the golden bullet
		// effect plays.
		float clock = time_controller.time_left;
		Run("tick 0.1");
		Assert.NotNull(One<golden_effect_controller>());
		Assert.Equal(clock, time_controller.time_left);
		Run("tick 1");
		Assert.Null(One<golden_effect_controller>());
		Assert.Equal(ring + "/18", TextOf("score"));
		Assert.Equal("3", TextOf("bullets"));
		// Ring 11 gives 3 bonus bullets, 10 gives 2, 9 gives 1, and lower rings give none; ring 10
		// expects "2".
		Assert.Equal(ring >= 11 ? "3" : ring >= 10 ? "2" : ring >= 9 ? "1" : "0", TextOf("bonus_bullets"));
		float bonus = ring >= 11 ? 5 : ring >= 9 ? 3 : 0;
		// Ring 11 adds 5 s and rings 9 and 10 add 3 s, with up to one second of play elapsing;
		// ring 9 from a clock of 10 must land between 12 and 13.
		Assert.InRange(time_controller.time_left, clock + bonus - 1f, clock + bonus);

		// A shot that misses every board costs a bullet and scores nothing.
		Aim(board.transform.position + new Vector3(0, 20, 0));
		Assert.Null(Sighted(out _));
		Press("shoot");
		Run("tick 0.5");
		Assert.Equal("2", TextOf("bullets"));
		Assert.Equal(ring + "/18", TextOf("score"));
	}

	[Fact]
	public void A_level_is_won_at_the_required_score_and_lost_when_bullets_or_time_run_out() {
		// Starts with 10 coins, so the win's coin reward shows as the jump to 25.
		Play(0, ("total_coins", 10));
		TapToPlay();
		Press("shoot");
		Run("tick 8");
		Assert.True(Shown("level_success") && Shown("next"));
		Assert.Equal("4", PlayerPrefs.GetString("stars_value0"));
		Assert.NotEqual('0', PlayerPrefs.GetString("stars_value1")[15]);
		Assert.Equal(25, PlayerPrefs.GetInt("total_coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("levels_unlocked"));

		// The next level, won with two centred shots: its first win brings items, a rank and the rating prompt.
		Press("next");
		Run("tick 1.5");
		Assert.Equal(1, GameManager.level_no);
		Assert.Equal("18", TextOf("required_score"));
		TapToPlay();
		var board = Build.Find("board").transform.position;
		for (int shot = 0; shot < 2; shot++) {
			Aim(board);
			Press("shoot");
			Run("tick 1");
		}
		Run("tick 8");
		Assert.True(Shown("level_success"));
		Assert.Equal(2, PlayerPrefs.GetInt("levels_unlocked"));
		Assert.True(Shown("reward_panel") && Shown("rank_reward_panel") && Shown("rate_us_panel"));
		Assert.Equal(2, PlayerPrefs.GetInt("medic_pack_count"));
		Assert.Equal(1, PlayerPrefs.GetInt("current_rank"));

		// Level 3 ends in failure within four seconds of one shot, with a bullet still left.
		Play(3);
		TapToPlay();
		Press("shoot");
		Run("tick 4");
		Assert.True(Shown("level_fail") && !Shown("level_success"));
		Assert.Equal("1", TextOf("bullets"));

		// The last bullet spent on a miss ends the level at once, long before the 15 s clock.
		Play(0);
		TapToPlay();
		// The upward drag tilts the view off the boards, so each shot misses.
		Run("drag 0 300"); Run("tick 0.5");
		for (int shot = 0; shot < 3; shot++) { Press("shoot"); Run("tick 0.5"); }
		Run("tick 3");
		Assert.True(Shown("level_fail"));

		Play(0);
		TapToPlay();
		// At 12 seconds the 15-second level is still running; three more seconds run the clock
		// out.
		Run("tick 12");
		Assert.False(Shown("level_fail"));
		Run("tick 3");
		Assert.True(Shown("level_fail"));
		Assert.Contains("sound: fail_sound (interactive_sound)", Engine.sounds);

		// A third-mission level's stars go to that mission's string, in its slot.
		PlayerPrefs.SetString("stars_value2", new string('0', 101)); PlayerPrefs.SetString("stars_value3", new string('0', 101));
		// Both strings are reseeded first, so index 1 reads '0' in each and only the slot
		// set_stars writes changes.
		GameManager.level_no = 31;
		Build.Find("level_success").GetComponent<level_success>().set_stars(3);
		Assert.Equal("03", PlayerPrefs.GetString("stars_value2")[1] + "" + PlayerPrefs.GetString("stars_value3")[1]);
	}

	[Fact]
	public void Soldiers_walk_and_fire_shot_ones_die_the_next_wave_drops_and_their_fire_kills_the_player() {
		Play(2);
		TapToPlay();
		var walkers = GameObject.FindGameObjectsWithTag("enemy_soldier");
		Assert.Equal(2, walkers.Length);
		// After one second the walkers stand on destination points and have already fired, so
		// health is below 100.
		Run("tick 1");
		var dest = Build.Find("dest_pos").GetComponent<dest_positions>().dest_pos;
		Assert.All(walkers, w => Assert.Contains(dest, d => d.position == w.transform.position));
		Assert.True(int.Parse(TextOf("health")) < 100);

		foreach (var walker in walkers) {
			// Aims 1.5 units above the soldier's position, and Sighted confirms the ray reaches
			// that soldier before the shot.
			Aim(walker.transform.position + Vector3.up * 1.5f);
			Assert.Same(walker, Sighted(out _));
			Press("shoot");
			// The tag changes as the shot lands, with no tick needed.
			Assert.Equal("dead_soldier", walker.tag);
		}
		Run("tick 0.5");
		var wave = GameObject.FindGameObjectsWithTag("enemy_soldier");
		Assert.Equal(3, wave.Length);
		// Half a second after both deaths, three paratroopers appear above y=20.
		Assert.All(wave, s => Assert.True(s.GetComponent<enemy_controller>().is_paratrooper && s.transform.position.y > 20));
		Run("tick 4");
		// Unity's bool conversion is false for destroyed objects, so this checks that both dead
		// walkers were removed within four seconds.
		Assert.False(walkers[0] || walkers[1]);
		// Runs up to 20 half-second ticks (10 s) while the wave's fire wears health down, stopping
		// once it reads 0.
		for (int i = 0; i < 20 && TextOf("health") != "0"; i++) Run("tick 0.5");
		Assert.Equal("0", TextOf("health"));
		// Time still remains, so the later fail comes from the player's death rather than the
		// clock.
		Assert.True(time_controller.time_left > 1f);
		Run("tick 3");
		Assert.True(Shown("level_fail"));
	}

	[Fact]
	public void Medic_kit_and_air_strike_are_used_and_with_none_left_the_store_sells_them_while_time_holds() {
		Play(1, ("total_coins", 50), ("medic_pack_count", 0), ("air_strike_count", 1));
		TapToPlay();
		// With no medic packs, the button opens the store and pauses time instead of healing.
		Press("medic_kit");
		Assert.True(Shown("store_panel") && !Shown("ingame_panel"));
		Assert.Equal(0f, Time.timeScale);
		Press("buy_medic");
		Assert.Equal(1, PlayerPrefs.GetInt("medic_pack_count"));
		// One medic pack costs 20 here: 50 coins become 30.
		Assert.Equal(30, PlayerPrefs.GetInt("total_coins"));
		Assert.Equal("1", TextOf("medic_kits"));
		Press("store_back");
		Assert.Equal(1f, Time.timeScale);
		Press("medic_kit");
		// Using the kit spends it, resets MouseLook.noiseX to 0 and hides the button.
		Assert.Equal(0, PlayerPrefs.GetInt("medic_pack_count"));
		Assert.Equal(0f, Build.Find("Player").GetComponent<MouseLook>().noiseX);
		Assert.False(Shown("medic_kit"));

		Press("air_strike");
		Assert.Equal(0, PlayerPrefs.GetInt("air_strike_count"));
		Run("tick 3");
		// The air strike clears every soldier and scores 11 against the required 18.
		Assert.Equal("11/18", TextOf("score"));
		Assert.Contains("sound: request_air_support (interactive_sound)", Engine.sounds);
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemy_soldier"));
		// With no air strikes left, the button opens the store, just as the medic kit did.
		Press("air_strike");
		Assert.True(Shown("store_panel"));
	}

	[Fact]
	public void Pause_resume_restart_and_home() {
		Play(0);
		TapToPlay();
		Press("pause");
		Assert.True(Shown("pause_panel"));
		Assert.Equal(0f, Time.timeScale);
		// Pausing records a video ad request.
		Assert.Contains("ad: video", Engine.records);
		Press("resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("ingame_panel") && !Shown("pause_panel"));

		// Scene loads are counted before the restart, so exactly one more load can be checked.
		int loads = Engine.records.Count(r => r == "scene 1 loaded");
		Press("pause", "restart");
		Run("tick 1.5");
		Assert.Equal(loads + 1, Engine.records.Count(r => r == "scene 1 loaded"));
		Assert.True(Shown("start_panel"));
		Press("pause", "home");
		Run("tick 1.5");
		Assert.Equal("main_menu", Engine.SceneName(Engine.currentSceneIndex));
	}

	[Fact]
	public void Voice_lines_hit_sounds_clicks_and_music_play_and_stay_silent_while_muted() {
		foreach (var muted in new[] { false, true }) {
			// An Audio and Music value of "yes" mutes; the loop runs once unmuted and once muted,
			// each time from a fresh Play.
			Play(1, ("Audio", muted ? "yes" : "no"), ("Music", muted ? "yes" : "no"));
			TapToPlay();
			Press("shoot");
			Run("tick 1");
			Press("pause");
			if (muted) {
				Assert.Empty(Engine.sounds);
				continue;
			}
			Assert.Contains("sound: ingame_theme (ingame_music)", Engine.sounds);
			Assert.Contains(Engine.sounds, s => s.StartsWith("sound: kill_them_all_"));
			Assert.Contains("sound: golden_bullet (interactive_sound)", Engine.sounds);
			Assert.Contains(Engine.sounds, s => s.StartsWith("sound: hit_point_"));
			Assert.Contains("sound: bullet_hit_sound (interactive_sound)", Engine.sounds);
			Assert.Contains("sound: click (interactive_sound)", Engine.sounds);
		}
	}
}
