/// <summary>
/// InGameGUI.Mode values: 0 play, 1 paused, 2 ended.
/// </summary>
public static class GameMode {
	public const int Play = 0;
	public const int Pause = 1;
	public const int End = 2;
}

/// <summary>
/// game_data game modes: 0 is the single-player campaign.
/// </summary>
public static class GAMEMODES {
	public const int IST_PERSON = 0;
}

public enum gameMode { single, battle }
