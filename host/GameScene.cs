// Scene 1 "1" (the game), built in code with the objects, tags and wiring the scripts look up.
using UnityEngine;

public static class GameScene {
	public static void Build() {
	}
}
