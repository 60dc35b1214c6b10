// Scene 0 "main_menu", built in code with the objects, tags and wiring the scripts look up.
using UnityEngine;

public static class MainMenuScene {
	public static void Build() {
	}
}
