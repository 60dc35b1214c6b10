/*
 * Checks ring scoring on a board in scene 1. Each probe sits halfway between consecutive ring
 * radii along the board's up axis and must score 11 minus the ring index. A probe past the
 * outermost radius must score 0.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BoardScoreTests {
	[Fact]
	public void A_hit_scores_by_ring_from_the_innermost() {
		var prefs = NewPrefs("board");
		Host.Start(prefs, 1);
		var board = GameObject.FindGameObjectWithTag("shooting_target");
		var rings = board.GetComponent<cal_board_score>();
		var target = board.GetComponent<target_controller>();
		var center = rings.center_trans.position;
		Assert.Equal("head", rings.center_trans.gameObject.tag);

		// Just inside ring i (innermost at 0) scores 11 - i; outside every ring scores 0.
		float inner = 0f;
		for (int i = 0; i < rings.distances.Length; i++) {
			// With radii 0.1 and 0.3, the probes sit 0.05 and 0.2 from the centre and expect 11
			// and then 10.
			Assert.Equal(11 - i, target.bullet_hit_at(center + board.transform.up * (inner + rings.distances[i]) / 2f));
			inner = rings.distances[i];
		}
		Assert.Equal(0, target.bullet_hit_at(center + board.transform.right * (inner + 0.5f)));
		File.Delete(prefs);
	}
}
