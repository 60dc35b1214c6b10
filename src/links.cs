/// <summary>
/// The addresses the menus open.
/// </summary>
public static class links {
	/// <summary>
	/// Share.share_game also hands this one to the device share sheet as the URL beside its text.
	/// </summary>
	public static string rate_us_link = "https://play.google.com/store/apps/details?id=com.sniper.game";
	/// <summary>
	/// These are static fields, not constants, so a script can change them at run time.
	/// </summary>
	public static string more_games_link = "https://play.google.com/store/apps/developer?id=sniper.games";
	public static string more_games_link1 = "https://play.google.com/store/apps/developer?id=sniper.games";
	public static string privacy_link = "https://sniper.games/privacy";
	public static string fb_link = "https://www.facebook.com/sniper.games";
}
