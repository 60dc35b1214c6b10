using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BoardScoreTests {
	[Fact]
	public void A_hit_scores_by_ring_from_the_innermost() {
		Engine.Reset();
		Engine.BeginBuild();
		var board = new GameObject("board");
		board.transform.position = new Vector3(0, 0, 50);
		var center = new GameObject("center").transform;
		center.SetParent(board.transform, false);
		var scorer = board.AddComponent<cal_board_score>();
		scorer.center_trans = center;
		scorer.distance_trans = new Transform[3];
		for (int i = 0; i < 3; i++) {
			var ring = new GameObject("ring" + i).transform;
			ring.SetParent(board.transform, false);
			ring.localPosition = new Vector3(i + 1, 0, 0);
			scorer.distance_trans[i] = ring;
		}
		var target = board.AddComponent<target_controller>();
		Engine.EndBuild();
		Engine.Step();

		Assert.Equal(11, target.bullet_hit_at(new Vector3(0.5f, 0, 50)));
		Assert.Equal(10, target.bullet_hit_at(new Vector3(0, 1.5f, 50)));
		Assert.Equal(9, target.bullet_hit_at(new Vector3(-2.5f, 0, 50)));
		Assert.Equal(0, target.bullet_hit_at(new Vector3(3.5f, 0, 50)));
		Assert.Equal("head", center.gameObject.tag);
	}
}
