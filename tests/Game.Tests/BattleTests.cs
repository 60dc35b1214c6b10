using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// A battle against the computer opponent, from the menu's matchmaking into scene "1".
public class BattleTests {
	static string Run(string command) { return Host.Run(command); }
	static void TickUntil(Func<bool> done) { for (int i = 0; i < 200 && !done(); i++) Run("tick 0.25"); Assert.True(done()); }

	[Fact]
	public void Turns_alternate_a_missed_turn_passes_and_the_end_saves_result_coins_and_rank() {
		var prefs = Returning("battle");
		PlayerPrefs.SetInt("rank_value", 0);
		UnityEngine.Random.InitState(5);
		Host.Start(prefs);
		Run("press pvp"); Run("press next");
		TickUntil(() => Engine.currentSceneIndex == 1 && InGameGUI.remain_round == 1);
		var opponent = Build.Find("Player").GetComponent<MouseLook_AI>();
		Assert.False(opponent.enabled);

		// The player's first turn runs out of time: missed, and the opponent's turn follows.
		Run("tick 20");
		Assert.True(Shown("turn_missed_panel"));
		Run("tick 1");
		Assert.Equal(2, InGameGUI.remain_round);
		Assert.True(opponent.enabled);
		Assert.False(Shown("shoot"));
		var view = Camera.main.transform.forward;
		TickUntil(() => TextOf("oppnent_score_text") != "");
		// The opponent turned the view and its hit scored a ring for the opponent.
		Assert.True(Vector3.Angle(view, Camera.main.transform.forward) > 0.1f);
		string scores = TextOf("oppnent_score_text") + "/" + TextOf("player_score_text");
		Assert.InRange(int.Parse(TextOf("oppnent_score_text")), 7, 11);
		// The rest of its turn offers no fire button, and a press scores nothing.
		Assert.False(Shown("shoot"));
		Run("press shoot");
		TickUntil(() => InGameGUI.remain_round == 3);
		Assert.Equal(scores, TextOf("oppnent_score_text") + "/" + TextOf("player_score_text"));
		Assert.False(opponent.enabled);
		// The player's turn starts at the full turn time.
		Assert.Equal("00:20", TextOf("battle_time_text"));

		// The remaining player turns are shot; the battle ends after three rounds.
		TickUntil(() => {
			if (InGameGUI.remain_round % 2 == 1 && Shown("shoot") && !golden_effect_controller.is_golden_bullet) Run("press shoot");
			return Shown("battle_end_panel");
		});
		int player = int.Parse(TextOf("battle_player_score")), ai = int.Parse(TextOf("battle_oppnent_score"));
		Assert.True(player > 0);
		Assert.Equal(player > ai ? "You Won" : player < ai ? "You Lost" : "Match Tie", TextOf("pop_up_lost_or_win_text"));
		Assert.Equal(player > ai ? 8 : player < ai ? 0 : 4, PlayerPrefs.GetInt("rank_value"));
		Assert.Equal(10 + 20 / 2, PlayerPrefs.GetInt("total_coins"));
		Assert.Equal(0, game_data.Instance.get_gameMode());

		// Play again starts a fresh battle; leaving it goes back to the menu.
		Run("press play_again");
		TickUntil(() => game_data.Instance.get_gameMode() == 1 && InGameGUI.remain_round == 1 && Shown("leave"));
		Run("press leave"); Run("press leave_yes");
		TickUntil(() => Engine.currentSceneIndex == 0);
		Assert.True(MouseLook_AI.is_over);
		Assert.DoesNotContain(Engine.logs, l => l.StartsWith("error"));
		File.Delete(prefs);
	}
}
